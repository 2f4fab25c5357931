namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A part of an article's bill of materials.
/// </summary>
public class StuecklistenTeil
{
    public string Artikelnummer { get; set; } = "";
    public string Teilenummer { get; set; } = "";
    public decimal Menge { get; set; }
}
