/*
 * Fetches Photokarte lists and reads and saves the price-list configuration over an injected
 * HttpClient. Reads throw on an error status, while saving reports the outcome as a bool.
 */
using Api.Core.Models.Preisliste;
using Api.Core.Models.Usysteme;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Preisliste;

public class PreislistenService : IPreislistenService
{
    private readonly ILogger _logger;
    private readonly HttpClient _client;

    public PreislistenService(
        ILogger<PreislistenService> logger,
        HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("PreislistenService created.");
    }

    public async Task<List<Photokarte>> GetAvailablePhotokartenAsync()
    {
        var photokarten = await _client.GetFromJsonAsync<List<Photokarte>>("/api/v1/photokarten/all");
        return photokarten;
    }

    public async Task<ConfigPreisliste> GetPreislisteConfigAsync()
    {
        var preislistenConfig = await _client.GetFromJsonAsync<ConfigPreisliste>("/api/v1/preisliste/config");
        return preislistenConfig;
    }

#pragma warning disable S1075
    public async Task<bool> SavePreislisteConfigAsync(ConfigPreisliste request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        // Same route as the GET above. The response body is ignored and only the status decides
        // the result, so a rejected save returns false instead of throwing.
        var response = await _client.PostAsync("/api/v1/preisliste/config", jsonContent);
        return response.IsSuccessStatusCode;
    }
#pragma warning restore S1075

}
