namespace Api.Core.Models.RestRequests.Konfigurator;

public class V4KonfiRingCalculationRequest
{
}
