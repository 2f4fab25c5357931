/*
 * Sends profile-shape requests for a customer to the v4 konfigurator API and turns the JSON
 * replies into DTOs, lists or success flags. Each method builds a relative route from its
 * arguments, makes one call on the injected HttpClient and returns what it decodes. Reads go
 * through GetFromJsonAsync, while writes serialize the body with default JsonSerializer options
 * and decode the reply with Settings.JsonSettings.Options. The only shared state is the logger and
 * the client, so calls can run in any order.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;
using Api.Core.Models.Wrapper;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.Profilformen;

/// <inheritdoc cref="IProfilformService"/>
public class ProfilformService : IProfilformService
{
    #region Fields

    private readonly ILogger<ProfilformService> _logger;
    /// <summary>
    /// Every route is relative, so the injected client needs a BaseAddress; without one, each
    /// request throws InvalidOperationException.
    /// </summary>
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ProfilformService"/> class.
    /// </summary>
    public ProfilformService(ILogger<ProfilformService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;

        _logger.LogTrace("ProfilformService created.");
    }

    #endregion Constructors

    #region IProfilformService
    /// <inheritdoc/>
    public async Task<List<KonfiguratorProfilFormDto>?> LoadProfilformenForKundeAsync(int kundeid)
    {
        // A non-2xx status makes GetFromJsonAsync throw HttpRequestException, and a JSON null body
        // comes back as null.
        var profilformen = await _client.GetFromJsonAsync<List<KonfiguratorProfilFormDto>?>($"/api/v4/konfigurator/kunde/profilformen/{kundeid}");

        return profilformen;
    }

    ///<inheritdoc/>
    public async Task<List<KonfiguratorProfilFormDto>?> LoadProfilformenSimpleForKundeAsync(int kundeid)
    {
        // Same call as the full load, but on the simple sub-route.
        var profilformen = await _client.GetFromJsonAsync<List<KonfiguratorProfilFormDto>?>($"/api/v4/konfigurator/kunde/profilformen/simple/{kundeid}");

        return profilformen;
    }

    /// <inheritdoc/>
    public async Task<bool> CheckIfProfilformNameExistsAsync(int kundeid, string name)
    {
        // The name is escaped, so characters such as '/' or '?' keep the requested route.
        var result = await _client.GetFromJsonAsync<Result<bool>?>($"/api/v4/konfigurator/kunde/profilformen/exists/{kundeid}/{Uri.EscapeDataString(name)}");

        // Only Data is read, and the wrapper's Succeeded flag is not consulted.
        return result!.Data;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveProfilformAsync(KonfiguratorProfilFormDto profilForm)
    {
        // The request body uses default serializer options, unlike the reply, which is read with
        // the shared settings.
        var jsonContent = new StringContent(JsonSerializer.Serialize(profilForm), System.Text.Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/profilformen/save", jsonContent);
        // A non-2xx status throws here before the body is read, so false is returned only for a
        // 2xx reply whose Result has Succeeded false.
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }

    /// <inheritdoc/>
    public async Task<KonfiguratorProfilFormDto?> CreateProfilformAsync(KonfiguratorCreateProfilformRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), System.Text.Encoding.UTF8, "application/json");
        // Create uses POST while save uses PUT; the created profile shape comes back inside the
        // Result's Data.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/profilformen/create", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorProfilFormDto?>>(responseStream, Settings.JsonSettings.Options);

        return data!.Data;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteProfilformAsync(int profilformId)
    {
        // Same throw-or-Succeeded pattern as save: an error status throws, a 2xx status returns
        // the decoded flag.
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/profilformen/delete/{profilformId}");
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }
    #endregion IProfilformService
}
