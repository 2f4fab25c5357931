/*
 * Loads, reads one of and saves a customer's metal entries through the v4 konfigurator API,
 * returning DTOs or a success flag to the caller.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Metalle;

public class MetallService : IMetallService
{
    // Private fields
    private readonly ILogger<MetallService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public MetallService(ILogger<MetallService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("MetallService created.");
    }

    // Public methodes
    public async Task<List<KonfiguratorMetallDto>> LoadMetalleFromKundeAsync(int kundeid)
    {
        var metalle = await _client.GetFromJsonAsync<List<KonfiguratorMetallDto>>
            ($"/api/v4/konfigurator/kunde/metalle/{kundeid}");

        return metalle;
    }

    public async Task<KonfiguratorMetallDto> LoadMetallAsync(int kundeId, int metallId)
    {
        var metalle = await _client.GetFromJsonAsync<List<KonfiguratorMetallDto>>
            ($"/api/v4/konfigurator/kunde/metalle/{kundeId}/{metallId}");

        // The single-metal route answers with a list, so the first element is taken; an empty list
        // makes the indexer throw ArgumentOutOfRangeException.
        return metalle[0];
    }

    public async Task<bool> SaveMetallAsync(KonfiguratorMetallDto metall)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(metall), Encoding.UTF8, "application/json");

        var response = await _client.PutAsync("/api/v4/konfigurator/kunde/metalle/save", jsonContent);

        // There is no EnsureSuccessStatusCode here, so a 4xx or 5xx reply yields false instead of
        // an exception, while transport failures still throw.
        return response.IsSuccessStatusCode;
    }
}
