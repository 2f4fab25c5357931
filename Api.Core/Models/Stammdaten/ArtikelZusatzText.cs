namespace Api.Core.Models.Stammdaten;

/// <summary>
/// The extra text of an article.
/// </summary>
public class ArtikelZusatzText
{
    public string Artikelnummer { get; set; } = "";
    public string Text { get; set; } = "";
}
