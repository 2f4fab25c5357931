/*
 * Lists, adds and removes Metall blacklist entries of a Fassung through the remote API. Each
 * method unwraps a Result envelope. When Succeeded is false, it throws a plain Exception with the
 * envelope's first message, so server-side failures reach callers as exceptions rather than return
 * values. Adding returns the int Data of its envelope. Removal is keyed by a single int id rather
 * than by the fassung and metall pair.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist;

public class FassungenMetallBlacklistService : IFassungenMetallBlacklistService
{
    private readonly ILogger<FassungenMetallBlacklistService> _logger;
    private readonly HttpClient _client;

    public FassungenMetallBlacklistService(ILogger<FassungenMetallBlacklistService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("FassungenMetallBlacklistService created.");
    }

    public async Task<List<KonfiguratorFassungMetallBlacklistItemDto>> LoadFassungMetallBlacklistItemsAsync(int fassungId)
    {
        // GetFromJsonAsync already throws on a non-success status; the Succeeded check below
        // covers a 2xx reply that reports failure.
        Result<List<KonfiguratorFassungMetallBlacklistItemDto>>? data = await _client.GetFromJsonAsync<Result<List<KonfiguratorFassungMetallBlacklistItemDto>>>($"/api/v4/konfigurator/kunde/fassungen/metall/blacklist/{fassungId}");
        if (!data.Succeeded)
        {
            // The first message becomes the exception text, and a null first message yields an
            // empty text.
            throw new Exception(data.Messages[0] ?? "");
        }
        return data.Data;
    }
    
    public async Task<int> AddFassungMetallBlacklistItemsAsync(int fassungId, int metallId)
    {
        // No status check is made here: the body is parsed whatever the status, so an error reply
        // shaped as a Result surfaces through the Succeeded check below.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/kunde/fassungen/metall/blacklist/{fassungId}/{metallId}", null);

        Stream stream = await response.Content.ReadAsStreamAsync();
        Result<int>? data = await JsonSerializer.DeserializeAsync<Result<int>>(stream, JsonSettings.Options);
        if (!data.Succeeded)
        {
            throw new Exception(data.Messages[0] ?? "");
        }

        return data.Data;
    }
    
    public async Task<bool> RemoveFassungMetallBlacklistItemsAsync(int id)
    {
        HttpResponseMessage response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/fassungen/metall/blacklist/{id}");
        // Here a non-success status throws HttpRequestException before the envelope is checked.
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();
        Result<bool>? data = await JsonSerializer.DeserializeAsync<Result<bool>>(stream, JsonSettings.Options);
        if (!data.Succeeded)
        {
            throw new Exception(data.Messages[0] ?? "");
        }
        return data.Data;
    }
}
