/*
 * Manages the Kerben of a konfigurator customer through the remote API. Loading reads bare JSON
 * through GetFromJsonAsync and its web defaults. Adding reads a Result envelope with
 * JsonSettings.Options after a status check. Saving and deleting report only whether the status
 * code was a success. As a result, failures throw from the load and add calls but come back as
 * false from save and delete.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.Kerben;

public class KerbenService : IKerbenService
{
    private readonly ILogger<KerbenService> _logger;
    private readonly HttpClient _client;

    public KerbenService(ILogger<KerbenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("KerbenService created.");
    }

    public async Task<List<KonfiguratorKerbeDto>> LoadKerbenForKundeAsync(int kundeId)
    {
        List<KonfiguratorKerbeDto> config =
            await _client.GetFromJsonAsync<List<KonfiguratorKerbeDto>>($"/api/v4/konfigurator/kunde/kerben/{kundeId}");

        return config;
    }

    public async Task<KonfiguratorKerbeDto?> LoadKerbeAsync(int kerbeId)
    {
        // A body of JSON null gives a null DTO, which fits the nullable return type; a 404 still
        // throws instead of returning null.
        KonfiguratorKerbeDto config =
            await _client.GetFromJsonAsync<KonfiguratorKerbeDto>($"/api/v4/konfigurator/kunde/kerbe/{kerbeId}");

        return config;
    }
    
    public async Task<KonfiguratorKerbeDto> AddKerbeToKundeAsync(KonfiguratorKerbeDto kerbe, int kundeid)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(kerbe), Encoding.UTF8, "application/json");

        // The Kerbe DTO is the body and the customer id is the route segment; the reply envelope's
        // Data is returned, not the kerbe that was passed in.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/kunde/kerben/{kundeid}", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        Result<KonfiguratorKerbeDto>? data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorKerbeDto>>(stream, JsonSettings.Options);
        return data.Data;
    }

    public async Task<bool> SaveKerbeAsync(KonfiguratorKerbeDto kerbe)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(kerbe), Encoding.UTF8, "application/json");

        HttpResponseMessage response = await _client.PutAsync($"/api/v4/konfigurator/kunde/kerben/save", jsonContent);

        // The response body is never read, so any server message is dropped; only 2xx versus
        // anything else decides the result.
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> DeleteKerbeAsync(int kundeid, int kerbeId)
    {
        HttpResponseMessage response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/kerben/remove/{kundeid}/{kerbeId}");

        // Deletion needs both ids in the path, and a failing status comes back as false instead of
        // an exception.
        return response.IsSuccessStatusCode;
    }
}
