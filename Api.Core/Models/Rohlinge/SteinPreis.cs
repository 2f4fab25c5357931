namespace Api.Core.Models.Rohlinge;

/// <summary>
/// A blank stone of a stone type and its price.
/// </summary>
public class SteinPreis
{
    public int Id { get; set; }
    public int Typ { get; set; }
    public decimal Preis { get; set; }
}
