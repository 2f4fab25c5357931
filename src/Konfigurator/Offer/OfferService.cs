/*
 * Fetches an offer object from the angebot route with a GET and submits a completed one with a
 * POST to the same path. The POST throws on a non-success status and reads back an OrderResponse.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestResponse;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Offer;

public class OfferService : IOfferService
{
    // Private fields
    private readonly ILogger<OfferService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public OfferService(ILogger<OfferService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("OfferService created.");
    }


    public async Task<BestellungKonfigurator> CreateOfferAsync()
    {
        // GetFromJsonAsync throws HttpRequestException on a non-success status instead of
        // returning quietly.
        var offer = await _client.GetFromJsonAsync<BestellungKonfigurator>
            ("/api/v4/konfigurator/angebot");

        return offer;
    }

    public async Task<OrderResponse> SetOfferAsync(BestellungKonfigurator order)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(order), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v4/konfigurator/angebot", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

         // The response is deserialized with JsonSettings.Options, while the request body above
         // uses the default serializer options.
         var data = await JsonSerializer.DeserializeAsync<OrderResponse>(stream, JsonSettings.Options);

        return data;
    }

}
