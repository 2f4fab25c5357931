namespace Api.Core.Models.Stammdaten;

/// <summary>
/// An article made on the CNC machines, by article number.
/// </summary>
public class CncArtikel
{
    public string Artikelnummer { get; set; } = "";
}
