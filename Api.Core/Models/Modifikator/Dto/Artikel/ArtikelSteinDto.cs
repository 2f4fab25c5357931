namespace Api.Core.Models.Modifikator.Dto.Artikel;

/// <summary>
/// A stone size and its colour in a setting of a modifier article.
/// </summary>
public class ArtikelSteinDto
{
    public int Id { get; set; }
    public int FassungId { get; set; }
    public string? Farbe { get; set; }
}
