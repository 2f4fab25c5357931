/*
 * Reads and saves a customer's price info through the v4 konfigurator API.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.PreisInfo;

public class PreisInfoService : IPreisInfoService
{
    // Private fields
    private readonly ILogger<PreisInfoService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public PreisInfoService(ILogger<PreisInfoService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("PreisInfoService created.");
    }


    // Public methodes
    public async Task<KonfiguratorPreisInfoDto?> LoadPreisInforForKundeAsync(int kundeId)
    {
        // The nullable type lets a JSON null body come back as null instead of a DTO; a
        // non-success status still throws HttpRequestException.
        var data = await _client.GetFromJsonAsync<KonfiguratorPreisInfoDto?>
            ($"/api/v4/konfigurator/kunde/preisinfo/{kundeId}");

        return data;


    }

    public async Task<bool> SavePreisInfoAsync(KonfiguratorPreisInfoDto preisInfo)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(preisInfo), Encoding.UTF8, "application/json");

        // The route carries no customer id and only the serialized DTO is sent; a non-success
        // status returns false rather than throwing.
        var response = await _client.PutAsync("/api/v4/konfigurator/kunde/preisinfo/save", jsonContent);

        return response.IsSuccessStatusCode;
    }
}
