/*
 * Manages a customer's star-sky configurations and their child stones and perlierer over the v4
 * API. A sky is created with POST, saved with PUT and deleted with DELETE plus its id, all on one
 * base route. Child items follow the same verb pattern on their own sub-routes, and adding one
 * puts the parent sky id in the route. Reply shapes vary: create and add-stone decode a bare DTO,
 * the other writes decode a Result wrapper, and deleting a sky checks only the status code.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.Wrapper;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.Sternenhimmel;

/// <inheritdoc cref="ISternenhimmelService"/>
public class SternenhimmelService : ISternenhimmelService
{
    #region Fields

    private readonly ILogger<SternenhimmelService> _logger;
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SternenhimmelService"/> class.
    /// </summary>
    public SternenhimmelService(ILogger<SternenhimmelService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;

        _logger.LogTrace("SternenhimmelService created.");
    }

    #endregion Constructors

    #region ISternenhimmelService
    /// <inheritdoc/>
    public async Task<List<KonfiguratorSternenhimmelDto>> LoadSternenhimmelForKundeAsync(int kundeid)
    {
        // The nullable list is forced with !, so a JSON null body reaches callers as null even
        // though the return type is non-nullable.
        var data = await _client.GetFromJsonAsync<List<KonfiguratorSternenhimmelDto>?>($"/api/v4/konfigurator/kunde/sternenhimmel/{kundeid}");

        return data!;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveSternenhimmelAsync(KonfiguratorSternenhimmelDto sternenhimmel)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(sternenhimmel), System.Text.Encoding.UTF8, "application/json");
        // This PUT and the create POST share the same route, so the HTTP verb alone decides
        // between update and insert.
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/sternenhimmel", jsonContent);
        // A non-2xx status throws before the body is read; false comes only from a 2xx reply with
        // Succeeded false.
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }

    /// <inheritdoc/>
    public async Task<KonfiguratorSternenhimmelDto?> CreateSternenhimmelAsync(KonfiguratorKundeSternenhimmelCreateRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), System.Text.Encoding.UTF8, "application/json");
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/sternenhimmel", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        // The reply is read as a bare DTO with no Result wrapper, unlike the perlierer add, which
        // unwraps Data.
        var data = await JsonSerializer.DeserializeAsync<KonfiguratorSternenhimmelDto?>(responseStream, Settings.JsonSettings.Options);

        return data;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteSternenhimmelAsync(int sternenhimmelId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/sternenhimmel/{sternenhimmelId}");
        // Only the status code is reported: failure returns false without throwing, and the body
        // is ignored.
        return response.IsSuccessStatusCode;
    }

    /// <inheritdoc/>
    public async Task<KonfiguratorSternenhimmelSteinDto?> AddSternenhimmelSteinAsync(KonfiguratorSternenhimmelSteinDto stein, int sternenhimmelId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(stein), System.Text.Encoding.UTF8, "application/json");
        // The sky id in the path ties the new stone to that sky, and the reply is decoded as a
        // bare stone DTO.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/sternenhimmel/stein/{sternenhimmelId}", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<KonfiguratorSternenhimmelSteinDto?>(responseStream, Settings.JsonSettings.Options);

        return data;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveSternenhimmelSteinAsync(KonfiguratorSternenhimmelSteinDto stein)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(stein), System.Text.Encoding.UTF8, "application/json");
        // The route carries no id, so the stone to update can only be identified by the fields in
        // the DTO body.
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/sternenhimmel/stein", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteSternenhimmelSteinAsync(int steinId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/sternenhimmel/stein/{steinId}");
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        // Deleting a child reads Data from a Result<bool>, not Succeeded, so the server's boolean
        // payload decides the result.
        var data = await JsonSerializer.DeserializeAsync<Result<bool>>(responseStream, Settings.JsonSettings.Options);

        return data!.Data;
    }

    /// <inheritdoc/>
    public async Task<KonfiguratorSternenhimmelPerliererDto?> AddSternenhimmelPerliererAsync(KonfiguratorSternenhimmelPerliererDto perlierer, int sternenhimmelId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(perlierer), System.Text.Encoding.UTF8, "application/json");
        // As with adding a stone, the parent sky id goes in the path, but here the reply is a
        // Result whose Data holds the saved perlierer.
        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/sternenhimmel/perlierer/{sternenhimmelId}", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorSternenhimmelPerliererDto>>(responseStream, Settings.JsonSettings.Options);

        return data!.Data;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveSternenhimmelPerliererAsync(KonfiguratorSternenhimmelPerliererDto perlierer)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(perlierer), System.Text.Encoding.UTF8, "application/json");
        // Same PUT-then-Succeeded pattern as saving a stone, on the perlierer sub-route.
        var response = await _client.PutAsync($"/api/v4/konfigurator/kunde/sternenhimmel/perlierer", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result>(responseStream, Settings.JsonSettings.Options);

        return data!.Succeeded;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteSternenhimmelPerliererAsync(int perliererId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/sternenhimmel/perlierer/{perliererId}");
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        // Mirrors the stone delete: an error status throws, otherwise the decoded Data boolean is
        // returned.
        var data = await JsonSerializer.DeserializeAsync<Result<bool>>(responseStream, Settings.JsonSettings.Options);

        return data!.Data;
    }

    #endregion ISternenhimmelService
}
