namespace Api.Core.Models.RestRequests.Stammaten;

/// <summary>
/// Asks whether an article has calculation data.
/// </summary>
public class KalkulationExistsRestRequest
{
    public string Artikelnummer { get; set; } = "";
}
