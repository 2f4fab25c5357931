/*
 * Lists, saves, deletes and checks the sub-customers of a main customer. Saving posts the
 * sub-customer under the main customer id and returns the integer placed in the Result's Data. The
 * check call returns a bare integer. Delete reports only the HTTP status.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Konfigurator.SubKunden;

/// <inheritdoc cref="ISubKundenService"/>
public class SubKundenService : ISubKundenService
{
    #region Fields

    private readonly ILogger<SubKundenService> _logger;
    private readonly HttpClient _client;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SubKundenService"/> class.
    /// </summary>
    public SubKundenService(ILogger<SubKundenService> logger, HttpClient client)
    {
        this._logger = logger;
        this._client = client;
        _logger.LogTrace("SubKundenService created.");
    }

    #endregion Constructors

    #region ISubKundenService

    /// <inheritdoc/>
    public async Task<List<KonfiguratorSubKundeDto>?> LoadSubKundenAsync(int mainKundenId)
    {
        // List and check use the plural subkunden segment, while save and delete use subkunde.
        var subKunden = await _client.GetFromJsonAsync<List<KonfiguratorSubKundeDto>?>($"/api/v4/konfigurator/subkunden/{mainKundenId}");

        return subKunden;
    }

    /// <inheritdoc/>
    public async Task<int> SaveSubKundeAsync(KonfiguratorSubKundeDto request, int mainKundenId)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), System.Text.Encoding.UTF8, "application/json");
        // The main customer id goes in the path, and the sub-customer travels in the JSON body.
        var response = await _client.PostAsync($"/api/v4/konfigurator/subkunde/save/{mainKundenId}", jsonContent);
        response.EnsureSuccessStatusCode();

        using var responseStream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Result<int>>(responseStream, Settings.JsonSettings.Options);

        // Returns Data without looking at Succeeded, so a failed Result yields whatever integer
        // the server put in Data.
        return data!.Data;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteSubKundeAsync(int subKundenId)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/subkunde/{subKundenId}");
        // Failure returns false instead of throwing, and the reply body is not read.
        return response.IsSuccessStatusCode;
    }

    /// <inheritdoc/>
    public async Task<int> CheckSubKundeAsync(int subKundeId)
    {
        // The reply must be a bare JSON number; any other body makes deserialization throw, and an
        // error status throws HttpRequestException.
        var data = await _client.GetFromJsonAsync<int>($"/api/v4/konfigurator/subkunden/check/{subKundeId}");

        return data;
    }

    #endregion ISubKundenService
}
