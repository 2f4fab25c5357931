namespace Api.Core.Models.Stammdaten;

/// <summary>
/// The price of an article on one price basis.
/// </summary>
public class ArtikelPreisItem
{
    public string Artikelnummer { get; set; } = "";
    public int BasisId { get; set; }
    public decimal Preis { get; set; }
}
