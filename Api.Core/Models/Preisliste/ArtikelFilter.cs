namespace Api.Core.Models.Preisliste;

/// <summary>
/// A price-list filter of an article.
/// </summary>
public class ArtikelFilter
{
    public int Id { get; set; }
    public string Artikelnummer { get; set; } = "";
    public string Name { get; set; } = "";
}
