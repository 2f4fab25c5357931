namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A notch of a modifier article.
/// </summary>
public class ArtikelKerbeDto
{
    public int Id { get; set; }
    public int ArtikelId { get; set; }
    public decimal Tiefe { get; set; }
}
