namespace Api.Core.Models.Preisliste;

/// <summary>
/// A price-list stone, addressed by its type and carat together.
/// </summary>
public class Stein
{
    public int Typ { get; set; }
    public double Karat { get; set; }
    public decimal Preis { get; set; }
}
