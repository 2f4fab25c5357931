/*
 * Asks the remote API to clear its konfigurator caches with a plain GET and reports whether that
 * worked. Nothing is sent in a body and nothing is read from one; only the status code counts.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.Cache;

public class CacheService : ICacheService
{
    private readonly ILogger<CacheService> _logger;
    private readonly HttpClient _client;

    public CacheService(ILogger<CacheService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("CacheService created.");
    }

    public async Task<bool> ClearCacheAsync()
    {
        HttpResponseMessage data = await _client.GetAsync($"/api/v4/konfigurator/caches/clear");

        // A non-success status returns false instead of throwing.
        return data.IsSuccessStatusCode;
    }
}
