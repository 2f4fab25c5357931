/*
 * Fetches Waehrung data over the injected HttpClient: the whole list, or one entry by waenr under
 * the waehrung sub-path. Each call throws on an error status and deserializes with the web
 * defaults of GetFromJsonAsync.
 */
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Stammdaten.Waehrungen;

public class WaehrungsService : IWaehrungsService
{
    private readonly ILogger<WaehrungsService> _logger;
    private readonly HttpClient _client;

    public WaehrungsService(ILogger<WaehrungsService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("WaehrungsService created.");
    }

    /// <inheritdoc />
    public async Task<List<Waehrung>?> LoadWaehrungenAsync()
    {
        List<Waehrung>? waehrungen = await _client.GetFromJsonAsync<List<Waehrung>>("/api/v1/waehrungen");
        return waehrungen;
    }

    /// <inheritdoc />
    public async Task<Waehrung?> LoadWaehrungAsync(int waenr)
    {
        // The int goes straight into the path, e.g. waenr 7 requests
        // /api/v1/waehrungen/waehrung/7.
        Waehrung? waehrung = await _client.GetFromJsonAsync<Waehrung>($"/api/v1/waehrungen/waehrung/{waenr}");
        return waehrung;
    }
}
