namespace Api.Core.Models.Modifikator.Dto.Artikel;

public class ArtikelScheibeDto
{
}
