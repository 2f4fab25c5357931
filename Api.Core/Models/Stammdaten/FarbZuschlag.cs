namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A colour's surcharge for a ring width.
/// </summary>
public class FarbZuschlag
{
    public int Farbnr { get; set; }
    public decimal Breite { get; set; }
    public decimal Zuschlag { get; set; }
}
