namespace Api.Core.Models.RestRequests.Stammaten;

/// <summary>
/// Asks whether an article has calculation data for an alloy.
/// </summary>
public class KalkulationLegierungExistsRestRequest
{
    public string Artikelnummer { get; set; } = "";
    public int Legierung { get; set; }
}
