/*
 * Reads and edits the Oberflaechen blacklist of a Fassung through the remote API, with one HTTP
 * call per method. Loading unwraps the Data of a Result envelope. Adding posts with no body and
 * returns the envelope's bool Data; removing sends a DELETE and returns the envelope's Succeeded
 * flag. Both edits throw on a non-success status before the body is read.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Api.Core.Models;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist;

public class FassungOberflaechenBlacklistService : IFassungOberflaechenBlacklistService
{
    private readonly ILogger<FassungOberflaechenBlacklistService> _logger;
    private readonly HttpClient _client;

    public FassungOberflaechenBlacklistService(ILogger<FassungOberflaechenBlacklistService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("FassungOberflaechenBlacklistService created.");
    }

    public async Task<List<KonfiguratorOberflaecheBlacklistItemDto>> LoadBlacklistOberflaechenItemsAsync(int fassungId)
    {
        // GetFromJsonAsync throws on a non-success status and parses with web defaults (camelCase,
        // case-insensitive), not with JsonSettings.Options.
        Result<List<KonfiguratorOberflaecheBlacklistItemDto>>? data = await _client.GetFromJsonAsync<Result<List<KonfiguratorOberflaecheBlacklistItemDto>>>($"/api/v4/konfigurator/kunde/fassungen/blacklist/{fassungId}");
        return data.Data;
    }
    
    public async Task<bool> AddOberflaechenToBlacklistAsync(int fassungId, int typ)
    {
        // Passing null content sends a POST with no body; fassungId and typ travel only in the
        // path.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/kunde/fassungen/blacklist/{fassungId}/{typ}", null);
        response.EnsureSuccessStatusCode();
        Stream stream = await response.Content.ReadAsStreamAsync();
        Result<bool>? data = await JsonSerializer.DeserializeAsync<Result<bool>>(stream, JsonSettings.Options);
        return data.Data;
    }
    
    public async Task<bool> RemoveOberflaecheFromBlacklistAsync(int fassungId, int typ)
    {
        HttpResponseMessage response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/fassungen/blacklist/{fassungId}/{typ}");
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();
        Result? data = await JsonSerializer.DeserializeAsync<Result>(stream, JsonSettings.Options);
        // The plain Result envelope carries no payload, so the caller learns only whether the
        // server reported success.
        return data.Succeeded;
    }
}
