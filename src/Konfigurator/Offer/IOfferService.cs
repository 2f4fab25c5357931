using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestResponse;

namespace Api.Gt.Client.Services.Konfigurator.Offer;

/// <summary>
/// Hands out new configurator offers and stores them.
/// </summary>
public interface IOfferService
{
    Task<BestellungKonfigurator> CreateOfferAsync();
    Task<OrderResponse> SetOfferAsync(BestellungKonfigurator order);
}
