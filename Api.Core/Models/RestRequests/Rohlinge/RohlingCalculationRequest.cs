namespace Api.Core.Models.RestRequests.Rohlinge;

/// <summary>
/// Sizes (mm) and density (g/cm3) of a blank to weigh.
/// </summary>
public class RohlingCalculationRequest
{
    public double Ringweite { get; set; }
    public double Breite { get; set; }
    public double Staerke { get; set; }
    public double Dichte { get; set; }
}
