namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// The weight (g) of a calculated blank.
/// </summary>
public class CalculationResultGewicht
{
    public double Gewicht { get; set; }
}
