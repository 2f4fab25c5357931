namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A white-gold surcharge for a ring width.
/// </summary>
public class WeissgoldZuschlag
{
    public decimal Breite { get; set; }
    public decimal Zuschlag { get; set; }
}
