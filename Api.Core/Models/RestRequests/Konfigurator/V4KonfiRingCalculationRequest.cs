namespace Api.Core.Models.RestRequests.Konfigurator;

/// <summary>
/// A v4 ring configuration to price: ring size, width and height in millimetres.
/// </summary>
public class V4KonfiRingCalculationRequest
{
    public decimal Ringweite { get; set; }
    public decimal Breite { get; set; }
    public decimal Hoehe { get; set; }
}
