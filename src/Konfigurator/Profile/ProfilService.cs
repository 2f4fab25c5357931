/*
 * Manages the profiles of a profile form through the v4 konfigurator API, covering listing,
 * saving, creating, deleting and marking one as default. Apart from the list load, each call
 * throws on a non-success status and then reads a Result wrapper. The bool returned comes from
 * different places: save and set-default return Succeeded, and delete returns the bool in Data.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Profile;

public class ProfilService : IProfilService
{
    // Private fields
    private readonly ILogger<ProfilService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public ProfilService(ILogger<ProfilService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("ProfilService created.");
    }

    // Public methodes
    public async Task<List<KonfiguratorProfilDto>> LoadProfileForProfilformAsync(int profilformid)
    {
        var data = await _client.GetFromJsonAsync<List<KonfiguratorProfilDto>>
            ($"/api/v4/konfigurator/kunde/profile/{profilformid}");

        return data;
    }

    public async Task<bool> SaveProfileAsync(KonfiguratorProfilDto profil)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(profil), Encoding.UTF8, "application/json");

        var response = await _client.PutAsync("/api/v4/konfigurator/kunde/profile/save", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        // Save returns the Succeeded flag, unlike delete below, which returns the payload.
        var data = await JsonSerializer.DeserializeAsync<Result>(stream, JsonSettings.Options);
        return data.Succeeded;
    }

    public async Task<KonfiguratorProfilDto> CreateProfileAsync(KonfiguratorCreateProfilRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        // Creation posts a separate request type and returns the new profile unwrapped from
        // Result.Data rather than echoing the request.
        var response = await _client.PostAsync("/api/v4/konfigurator/kunde/profile/create", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorProfilDto>>(stream, JsonSettings.Options);
        return data.Data;
    }

    public async Task<bool> DeleteProfileAsync(int profilId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/profile/delete/{profilId}");
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        // Here the reply is a Result<bool> and its Data is returned, so a reply whose Succeeded is
        // true can still yield false.
        var data = await JsonSerializer.DeserializeAsync<Result<bool>>(stream, JsonSettings.Options);
        return data.Data;

    }

    public async Task<bool> SetDefautProfileAsync(int profilId)
    {
        // The profile id sits in the path and no body is sent, hence the null content on the PUT.
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/profile/default/{profilId}", null);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<Result>(stream, JsonSettings.Options);
        return data.Succeeded;

    }
}
