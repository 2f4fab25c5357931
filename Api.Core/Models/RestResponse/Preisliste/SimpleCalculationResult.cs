namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// The price of a calculated ring.
/// </summary>
public class SimpleCalculationResult
{
    public decimal Preis { get; set; }
}
