namespace Api.Core.Models.RestRequests.BestellungShop;

/// <summary>
/// A configurator order (or offer) of a customer and its total.
/// </summary>
public class BestellungKonfigurator
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public decimal Summe { get; set; }
}
