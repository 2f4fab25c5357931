/*
 * Fetches the complete list of metal colours from the API in one GET; the service holds no state
 * beyond the injected HttpClient and logger.
 */
using System.Net.Http.Json;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Farben;

public class FarbenService : IFarbenService
{
    private readonly ILogger<FarbenService> _logger;

    private readonly HttpClient _client;


    public FarbenService(ILogger<FarbenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("FarbenService created.");
    }

    public async Task<List<MetallFarbe>> LoadAllFarbenAsync()
    {
        // A non-success status throws HttpRequestException rather than returning an empty list.
        var farben = await _client.GetFromJsonAsync<List<MetallFarbe>>($"/api/v1/farben");
        return farben;
    }
}
