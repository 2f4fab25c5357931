/*
 * Declares calculation checks, overloaded by request type, and a list of calculation article
 * strings.
 */
using Api.Core.Models.RestRequests.Stammaten;

namespace Api.Gt.Client.Services.Stammdaten.CalculationData;

/// <summary>
/// Checks of the calculation data.
/// </summary>
public interface ICalculationDataService
{
    Task<bool> KalkulationExistAsync(KalkulationExistsRestRequest request);
    /// <summary>
    /// This overload takes KalkulationLegierungExistsRestRequest.
    /// </summary>
    Task<bool> KalkulationExistAsync(KalkulationLegierungExistsRestRequest request);
    Task<List<string>> GetAllKalkulationArtikel();
}
