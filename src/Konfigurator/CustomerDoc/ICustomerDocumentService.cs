/*
 * Contract for storing a konfigurator order against a document id and returning the resulting
 * OrderResponse.
 */
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestResponse;

namespace Api.Gt.Client.Services.Konfigurator.CustomerDoc;

public interface ICustomerDocumentService
{
    Task<OrderResponse> SetCustomerDocAsync(BestellungKonfigurator order, string docId);
}
