namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A disc of a modifier article.
/// </summary>
public class ArtikelScheibeDto
{
    public int Id { get; set; }
    public int ArtikelId { get; set; }
    public decimal Breite { get; set; }
}
