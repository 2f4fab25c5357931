/*
 * Reads and writes konfigurator customers through the remote API. Every read goes through
 * GetFromJsonAsync, which throws on a non-success status, parses a Result envelope with web
 * defaults and then returns its Data. Save and create send a JSON body, throw on a non-success
 * status and unwrap Data from a Result parsed with JsonSettings.Options. Delete only reports
 * whether the status was a success.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;
using Api.Core.Models.Konfigurator.v4.RestResponse;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.Kunden;

public class KundenService : IKundenService
{
    private readonly ILogger<KundenService> _logger;
    private readonly HttpClient _client;

    public KundenService(ILogger<KundenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("KundenService created.");
    }

    public async Task<KonfiguratorKundeDto> GetKundeAsync(int kundenId)
    {
        Result<KonfiguratorKundeDto>? config = await _client.GetFromJsonAsync<Result<KonfiguratorKundeDto>>($"/api/v4/konfigurator/kunde/config/{kundenId}");

        // Data is returned as it arrived, so an envelope without Data yields null.
        return config.Data;
    }

    public async Task<KonfiguratorKundeDto> GetKundeCompleteAsync(int kundenId)
    {
        // This call differs from GetKundeAsync only in its path, config/komplete/{id} instead of
        // config/{id}.
        Result<KonfiguratorKundeDto>? config = await _client.GetFromJsonAsync<Result<KonfiguratorKundeDto>>($"/api/v4/konfigurator/kunde/config/komplete/{kundenId}");

        return config.Data;
    }

    public async Task<List<KonfiguratorKundeResponse>> LoadAllKundenAsync()
    {
        Result<List<KonfiguratorKundeResponse>>? kunden =
            await _client.GetFromJsonAsync<Result<List<KonfiguratorKundeResponse>>>($"/api/v4/konfigurator/kunde/config");

        return kunden.Data;
    }

    public async Task<KonfiguratorKundeDto> SaveKundeCompleteAsync(KonfiguratorKundeSaveRequest kunde)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(kunde), Encoding.UTF8, "application/json");

        // PUT to a fixed path, so the customer to save is identified by the request body alone.
        HttpResponseMessage response = await _client.PutAsync($"/api/v4/konfigurator/kunde/save", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        Result<KonfiguratorKundeDto>? data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorKundeDto>>(stream, JsonSettings.Options);
        // The saved customer comes from the reply envelope's Data, not from the request that was
        // sent.
        return data.Data;
    }

    public async Task<KonfiguratorKundeDto> CreateKundeAsync(KonfiguratorCreateKundeRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        // Creation returns the new customer taken from the reply envelope's Data after the status
        // check.
        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/kunde/create", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        Result<KonfiguratorKundeDto>? data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorKundeDto>>(stream, JsonSettings.Options);
        return data.Data;
    }

    public async Task<bool> DeleteKundeAsync(int kdnr)
    {
        HttpResponseMessage response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/delete/{kdnr}");

        // No body is read; a non-success status returns false instead of throwing, unlike save and
        // create.
        return response.IsSuccessStatusCode;
    }
}
