namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A group of articles.
/// </summary>
public class Artikelgruppe
{
    public int Agr { get; set; }
    public string Bezeichnung { get; set; } = "";
}
