/*
 * Handles orders on the bestellung route. A GET returns a BestellungKonfigurator, and two POST
 * variants, the plain one and the vk one, submit it. Each POST throws on a non-success status and
 * reads an OrderResponse. Recreating an order posts a ReCreateOrderRequest and only reports
 * whether the status was successful.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestRequests.Preisliste;
using Api.Core.Models.RestResponse;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Order;

public class OrderService : IOrderService
{
    // Private fields
    private readonly ILogger<OrderService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public OrderService(ILogger<OrderService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("OrderService created.");
    }

    public async Task<BestellungKonfigurator> CreateOrderAsync()
    {
        // GetFromJsonAsync throws on a non-success status, so a failed fetch does not return
        // silently.
        var order = await _client.GetFromJsonAsync<BestellungKonfigurator>
            ("/api/v4/konfigurator/bestellung");

        return order;
    }

    public async Task<OrderResponse> SetOrderAsync(BestellungKonfigurator order)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(order), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v4/konfigurator/bestellung", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<OrderResponse>(stream, JsonSettings.Options);

        return data;
    }

    /// <summary>
    /// Identical to SetOrderAsync apart from the vk route suffix; both share the same request and
    /// reply handling.
    /// </summary>
    public async Task<OrderResponse> SetOrderVkAsync(BestellungKonfigurator order)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(order), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v4/konfigurator/bestellung/vk", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<OrderResponse>(stream, JsonSettings.Options);

        return data;
    }

    public async Task<bool> ReSetOrderAsync(ReCreateOrderRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        // No EnsureSuccessStatusCode is called and no body is read, so a non-success reply becomes
        // false, while network errors still surface as exceptions.
        var response = await _client.PostAsync("/api/v4/konfigurator/bestellung/recreate", jsonContent);

        return response.IsSuccessStatusCode;
    }
}
