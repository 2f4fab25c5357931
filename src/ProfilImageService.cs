/*
 * Wraps two ProfilImage calls on the injected HttpClient. One fetches default creation settings.
 * The other posts a ProfilImageRequest and returns the server's ProfilImageResponse. Both use
 * paths relative to the client's base address and throw on an error status, so a caller gets
 * either a parsed object, possibly null, or an exception.
 */
using Api.Core.Models.Ringprofil;
using Api.Core.Models.RestRequests.Ringprofil;
using Api.Core.Models.RestResponse.Ringprofil;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services;

public class ProfilImageService : IProfilImageService
{
    private readonly ILogger<ProfilImageService> _logger;
    private readonly HttpClient _client;

    public ProfilImageService(ILogger<ProfilImageService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("ProfilImageService created.");
    }

    public async Task<ProfilImageCreateSettings?> GetDefaultSettingsAsync()
    {
        // Web-default JSON options apply here, not JsonSettings.Options.
        ProfilImageCreateSettings? data = await _client.GetFromJsonAsync<ProfilImageCreateSettings>("/api/v1/profilimage/settings/default");
        return data;
    }

    public async Task<ProfilImageResponse?> CreateImageAsync(ProfilImageRequest request)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/profilimage", jsonContent);
        // EnsureSuccessStatusCode stops before an error body would be deserialized.
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        ProfilImageResponse? data = await JsonSerializer.DeserializeAsync<ProfilImageResponse>(rstream, JsonSettings.Options);

        return data;
    }
}
