/*
 * Client for a customer's surfaces in the v4 konfigurator API, covering listing them, adding one
 * to a customer, saving changes and removing one. Add throws on a non-success status and unwraps
 * the created DTO from a Result reply. Save and delete turn the status into a bool.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Oberflaechen;

public class OberflaechenService : IOberflaechenService
{
    // Private fields
    private readonly ILogger<OberflaechenService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public OberflaechenService(ILogger<OberflaechenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("OberflaechenService created.");
    }

    // Public methodes
    public async Task<List<KonfiguratorOberflaecheDto>> LoadOberflaechenForKundeAsync(int kundeId)
    {
        var data = await _client.GetFromJsonAsync<List<KonfiguratorOberflaecheDto>>
            ($"/api/v4/konfigurator/kunde/oberflaechen/{kundeId}");

        return data;
    }

    public async Task<KonfiguratorOberflaecheDto> AddOberflaecheToKundeAsync(KonfiguratorOberflaecheDto oberflaeche, int kundeId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(oberflaeche), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/oberflaechen/{kundeId}", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorOberflaecheDto>>(stream, JsonSettings.Options);
        // Returns the DTO read back from the reply rather than the argument that was sent.
        return data.Data;
    }

    public async Task<bool> SaveOberflaecheAsync(KonfiguratorOberflaecheDto oberflaeche)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(oberflaeche), Encoding.UTF8, "application/json");

        // Save carries no customer id; the route gets only the serialized surface body.
        var response = await _client.PutAsync("/api/v4/konfigurator/kunde/oberflaechen/save", jsonContent);

        return response.IsSuccessStatusCode;
    }

    public async Task<bool> DeleteOberflaecheAsync(int oberflaecheId, int kundeId)
    {
        // The parameter order is surface then customer, but the route places the customer id
        // first; for example, (7, 3) deletes via remove/3/7.
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/oberflaechen/remove/{kundeId}/{oberflaecheId}");

        return response.IsSuccessStatusCode;
    }


}
