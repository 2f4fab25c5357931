/*
 * Manages the per-surface profile-form blacklist: reading it, adding one surface/profile-form pair
 * and removing an entry by its own id. Load and add unwrap the Data of a Result reply, while
 * remove only reports the HTTP status.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist;

public class OberflaecheProfilformBlacklistService : IOberflaecheProfilformBlacklistService
{
    // Private fields
    private readonly ILogger<OberflaecheProfilformBlacklistService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public OberflaecheProfilformBlacklistService(ILogger<OberflaecheProfilformBlacklistService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("OberflaecheProfilformBlacklistService created.");
    }

    // Public methodes
    public async Task<List<KonfiguratorOberflaecheProfilBlacklistItemDto>> LoadOberflaecheProfilformBlacklistForKundeAsync(int oberflaecheId)
    {
        // Unlike the plain list loaders in the sibling services, this route returns the list
        // inside a Result wrapper, so Data is unwrapped. A JSON null body leaves data null, and
        // reading Data then throws.
        var data = await _client.GetFromJsonAsync<Result<List<KonfiguratorOberflaecheProfilBlacklistItemDto>>>
            ($"/api/v4/konfigurator/kunde/oberflaechen/profilform/blacklist/{oberflaecheId}");

        return data.Data;
    }


    public async Task<int> AddOberflaecheProfilformBlacklistItemsAsync(int oberflaecheId, int profilformId)
    {
        // Both ids travel in the path and no body is sent, hence the null content.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/oberflaechen/profilform/blacklist/{oberflaecheId}/{profilformId}", null);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var result = await JsonSerializer.DeserializeAsync<Result<int>>(stream, JsonSettings.Options);

        return result.Data;
    }

    public async Task<bool> RemoveOberflaecheProfilformBlacklistItemAsync(int blacklistId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/oberflaechen/profilform/blacklist/{blacklistId}");

        // Takes the blacklist entry id, not the surface or profile-form id used when adding. A
        // non-success status gives false rather than throwing.
        return response.IsSuccessStatusCode;
    }



}
