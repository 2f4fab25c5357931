/*
 * Contract for posting a label print request and getting the print response back.
 */
using Api.Core.Models.RestRequests.Etiketten;

namespace Api.Gt.Client.Services.Etiketten;

public interface IEtikettenService
{
    Task<EtikettenPrintResponse> CreateEtikettenAsync(EtikettenPrintRequest request);
}
