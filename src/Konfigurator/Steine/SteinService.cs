/*
 * Reads and writes stone data for a customer: stone shapes, a filtered stone list, and save,
 * delete and add calls. The methods differ in how they fail. Add throws on a non-2xx status. The
 * shape load throws through GetFromJsonAsync. The list load and delete parse the reply body
 * whatever the status. Save reports the status code alone.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;
using Api.Core.Models.Konfigurator.v4.RestResponse;
using Api.Core.Models.Wrapper;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.Steine;

/// <inheritdoc cref="ISteinService"/>
public class SteinService : ISteinService
{
    #region Fields

    private readonly ILogger<SteinService> _logger;
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SteinService"/> class.
    /// </summary>
    public SteinService(ILogger<SteinService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;

        _logger.LogTrace("SteinService created.");
    }

    #endregion Constructors

    #region ISteinService
    /// <inheritdoc/>
    public async Task<List<KonfiguratorSteinformenResponse>?> LoadSteinformenAsync(int id)
    {
        // The reply is a Result wrapper, and only its Data list is returned, without checking
        // Succeeded.
        var config = await _client.GetFromJsonAsync<Result<List<KonfiguratorSteinformenResponse>?>>($"/api/v4/konfigurator/kunde/config/steinformen/{id}");

        return config!.Data;
    }

    /// <inheritdoc/>
    public async Task<List<KonfiguratorSteinDto>?> LoadSteineFromKundeTypAsync(LoadSteinRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), System.Text.Encoding.UTF8, "application/json");
        // No status check is made, so an error reply's body is still parsed as a Result and a
        // failure surfaces as Succeeded false.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/steine", jsonContent);

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result<List<KonfiguratorSteinDto>>>(responseStream, Settings.JsonSettings.Options);

        // Null marks a failed request, so callers can tell it apart from an empty list returned on
        // success.
        if (!data!.Succeeded) { return null; }

        return data.Data;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveSteinForKundeAsync(KonfiguratorSteinDto request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), System.Text.Encoding.UTF8, "application/json");
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/stein/save", jsonContent);

        // The reply body is never read; true means only that the server answered with a 2xx
        // status.
        return response.IsSuccessStatusCode;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteSTeinAsync(int steinId)
    {
        // Without EnsureSuccessStatusCode, the outcome depends entirely on the Succeeded flag
        // decoded from the body.
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/steine/{steinId}");

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }

    /// <inheritdoc/>
    public async Task<KonfiguratorSteinDto?> AddSteinToKundeAsync(KonfiguratorSteinDto stein, int kundeId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(stein), System.Text.Encoding.UTF8, "application/json");
        // The customer id travels as a query parameter, while the stone itself goes in the JSON
        // body.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/steine/add?kundeid={kundeId}", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorSteinDto>>(responseStream, Settings.JsonSettings.Options);

        return data!.Data;
    }

    #endregion ISteinService
}
