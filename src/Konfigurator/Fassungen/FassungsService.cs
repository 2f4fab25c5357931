/*
 * Manages the Fassungen of a konfigurator customer through the remote API: list, create, save and
 * delete. Listing reads a bare JSON array. Create, save and delete read a Result envelope and
 * return its Data or Succeeded flag. Request bodies are serialized with default options and
 * envelopes are parsed with JsonSettings.Options. Every call here throws on a non-success status
 * before its body is used.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.RestRequests.Konfigurator;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Konfigurator.Fassungen;

public class FassungsService : IFassungsService
{
    private readonly ILogger<FassungsService> _logger;
    private readonly HttpClient _client;

    public FassungsService(ILogger<FassungsService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("FassungsService created.");
    }

    public async Task<List<KonfiguratorFassungDto>> LoadFassungenForKundeAsync(int kundeid)
    {
        // Unlike the other methods here, the list is not wrapped in a Result, and it is parsed
        // with the web defaults of GetFromJsonAsync.
        List<KonfiguratorFassungDto> data = await _client.GetFromJsonAsync<List<KonfiguratorFassungDto>>($"/api/v4/konfigurator/kunde/fassungen/{kundeid}");

        return data;
    }

    public async Task<KonfiguratorFassungDto> AddFassungAsync(CreateKonfiguratorFassungRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        HttpResponseMessage response = await _client.PostAsync($"/api/v4/konfigurator/kunde/fassungen/create", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        Result<KonfiguratorFassungDto>? data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorFassungDto>>(stream, JsonSettings.Options);
        // The returned Fassung is the envelope's Data from the reply, not the request that was
        // sent.
        return data.Data;
    }

    public async Task<bool> SaveFassungenAsync(KonfiguratorFassungDto fassung)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(fassung), Encoding.UTF8, "application/json");
        // PUT to a fixed path: the Fassung to update is identified only by the serialized DTO
        // itself.
        HttpResponseMessage response = await _client.PutAsync($"/api/v4/konfigurator/kunde/fassungen/save", jsonContent);
        
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();
        Result<bool>? data = await JsonSerializer.DeserializeAsync<Result<bool>>(stream, JsonSettings.Options);
        // The bool comes from the envelope's Data, so a 2xx reply whose Data is false still
        // returns false.
        return data.Data;
    }

    public async Task<bool> DeleteFassungAsync(int kundeId, int fassungId)
    {
        HttpResponseMessage response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/fassungen/remove/{kundeId}/{fassungId}");
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();
        Result? data = await JsonSerializer.DeserializeAsync<Result>(stream, JsonSettings.Options);
        // Both kundeId and fassungId are in the path, so the pair selects the record; the result
        // is the envelope's Succeeded flag.
        return data.Succeeded;
    }
}
