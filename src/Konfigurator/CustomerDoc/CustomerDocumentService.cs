/*
 * Posts a konfigurator order to the remote API under a given document id and returns the server's
 * OrderResponse. The order is serialized to JSON and the id is placed in the URL path. A
 * non-success status throws; otherwise the body is read with the shared JsonSettings.Options.
 */
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestResponse;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.CustomerDoc;

public class CustomerDocumentService : ICustomerDocumentService
{
    private readonly ILogger<CustomerDocumentService> _logger;
    private readonly HttpClient _client;

    public CustomerDocumentService(ILogger<CustomerDocumentService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("CustomerDocumentService created.");
    }

    public async Task<OrderResponse> SetCustomerDocAsync(BestellungKonfigurator order, string docId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(order), Encoding.UTF8, "application/json");

        // docId goes into the path unescaped, so it has to be a single URL path segment, for
        // example with no '/' or '?'.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/customer/{docId}", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        OrderResponse data = await JsonSerializer.DeserializeAsync<OrderResponse>(stream, JsonSettings.Options);
        return data;
    }
}
