namespace Api.Core.Models.Stammdaten;

/// <summary>
/// The sales of a customer.
/// </summary>
public class KundenUmsatz
{
    public int Kdnr { get; set; }
    public decimal Umsatz { get; set; }
}
