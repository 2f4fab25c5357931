namespace Api.Core.Models.Rohlinge;

/// <summary>
/// Overview of a customer's blank orders.
/// </summary>
public class RohlingUmsatzUebersichtDto
{
    public int Kdnr { get; set; }
    public int Bestellungen { get; set; }
}
