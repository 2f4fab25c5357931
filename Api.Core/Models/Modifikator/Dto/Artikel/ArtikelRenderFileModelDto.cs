namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A render file linked to a modifier article.
/// </summary>
public class ArtikelRenderFileModelDto
{
    public int FileId { get; set; }
    public int ArtikelId { get; set; }
}
