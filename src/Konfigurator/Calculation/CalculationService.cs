/*
 * Posts a V4 konfigurator ring calculation request to the remote API and returns the calculated
 * result. The request is serialized with default options and sent to the calculation endpoint.
 * After the status check, the response stream is deserialized with the shared
 * JsonSettings.Options.
 */
using System.Text;
using System.Text.Json;
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.Calculation;

public class CalculationService : ICalculationService
{
    private readonly ILogger<CalculationService> _logger;
    private readonly HttpClient _client;

    public CalculationService(ILogger<CalculationService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("CalculationService created.");
    }

    public async Task<SimpleCalculationResult> CalculateKonfiRingAsync(V4KonfiRingCalculationRequest request)
    {
        // Default serializer options are used here, not JsonSettings.Options, so the body keeps
        // the C# property names unless attributes on the request type say otherwise.
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // Throws HttpRequestException on an error status, so only a success body is deserialized.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/calculation", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        // A body of literal JSON null deserializes to null, which is handed to the caller as is.
        SimpleCalculationResult? data = await JsonSerializer.DeserializeAsync<SimpleCalculationResult>(stream, JsonSettings.Options);
        return data;
    }
}
