/*
 * Reads country master data from the API, either the whole list or one country by its number, each
 * with a single GET on the injected HttpClient.
 */
using System.Net.Http.Json;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Laender;

public class LaenderService : ILaenderService
{
    private readonly ILogger<LaenderService> _logger;
    private readonly HttpClient _client;

    public LaenderService(ILogger<LaenderService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("LaenderService created.");
    }

    public async Task<List<Land>> LoadLaenderAsync()
    {
        var laender = await _client.GetFromJsonAsync<List<Land>>($"/api/v1/laender");
        return laender;
    }

    public async Task<Land> LoadLandAsync(int landnr)
    {
        // The land/ segment separates the single lookup from the list route; a non-success status
        // throws HttpRequestException.
        var land = await _client.GetFromJsonAsync<Land>($"/api/v1/laender/land/{landnr}");
        return land;
    }
}
