/*
 * Loads customer turnover, for one customer number or for all customers, from endpoints that wrap
 * their payload in a Result envelope. Both methods unwrap the envelope and turn an unsuccessful
 * result into null, while HTTP error statuses still throw.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Api.Core.Models.Stammdaten;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.Kundenumsatz;

public class KundenUmsatzService : IKundenUmsatzService
{
    private readonly ILogger<KundenUmsatzService> _logger;

    private readonly HttpClient _client;


    public KundenUmsatzService(ILogger<KundenUmsatzService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("KundenUmsatzService created.");
    }

    public async Task<Core.Models.Stammdaten.KundenUmsatz?> LoadUmsatzAsync(int kdnr)
    {
        var umsatz = await _client.GetFromJsonAsync<Result<Core.Models.Stammdaten.KundenUmsatz>>(
            $"/api/v1/kundenumsatz/{kdnr}");
        // Succeeded false yields null, so null means either a failed result or Data that was
        // itself null; an HTTP error status has already thrown from GetFromJsonAsync before this
        // check.
        if (umsatz.Succeeded)
            return umsatz.Data;
        return null;
    }

    public async Task<List<Core.Models.Stammdaten.KundenUmsatz>?> LoadAllAsync()
    {
        var umsatz = await _client.GetFromJsonAsync<Result<List<Core.Models.Stammdaten.KundenUmsatz>>>(
            $"/api/v1/kundenumsatz");
        // Same unwrapping for the list: an unsuccessful result gives null, not an empty list.
        if (umsatz.Succeeded)
            return umsatz.Data;
        return null;
    }
}
