/*
 * Contract for computing a konfigurator ring from a V4KonfiRingCalculationRequest into a
 * SimpleCalculationResult.
 */
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.RestResponse.Preisliste;

namespace Api.Gt.Client.Services.Konfigurator.Calculation;

public interface ICalculationService
{
    Task<SimpleCalculationResult> CalculateKonfiRingAsync(V4KonfiRingCalculationRequest request);
    
}
