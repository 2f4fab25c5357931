namespace Api.Core.Models.Stammdaten;

/// <summary>
/// An article of the master data, by article number and group.
/// </summary>
public class ArtikelBase
{
    public string Artikelnummer { get; set; } = "";
    public int Artikelgruppe { get; set; }
    public string Bezeichnung { get; set; } = "";
}
