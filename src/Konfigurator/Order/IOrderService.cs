using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestResponse;

namespace Api.Gt.Client.Services.Konfigurator.Order;

/// <summary>
/// Hands out new configurator orders and stores them.
/// </summary>
public interface IOrderService
{
    Task<BestellungKonfigurator> CreateOrderAsync();
    Task<OrderResponse> SetOrderAsync(BestellungKonfigurator order);
    Task<OrderResponse> SetOrderVkAsync(BestellungKonfigurator order);
    Task<bool> ReSetOrderAsync(ReCreateOrderRequest request);
}
