/*
 * Wraps the memoire endpoints of the v4 konfigurator API for one customer id. Loading returns the
 * JSON list as is. Adding and deleting throw on a non-success status and then read a Result
 * wrapper from the reply body. Every URL is relative, so the injected HttpClient needs a
 * BaseAddress.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Wrapper;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Konfigurator.Memoires;

public class MemoireService : IMemoireService
{
    // Private fields
    private readonly ILogger<MemoireService> _logger;

    private readonly HttpClient _client;

    // Constructor
    public MemoireService(ILogger<MemoireService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("MemoireService created.");

    }

    // Public method
    public async Task<List<KonfiguratorMemoireDto>> LoadMemoiresForKundeAsync(int kundeid)
    {
        // GetFromJsonAsync throws HttpRequestException on a non-success status, so the caller gets
        // either the list or an exception.
        var data = await _client.GetFromJsonAsync<List<KonfiguratorMemoireDto>>
            ($"/api/v4/konfigurator/kunde/memoires/{kundeid}");

        return data;
    }

    public async Task<KonfiguratorMemoireDto> AddMemoireAsync(KonfiguratorMemoireDto memoire, int kundeid)
    {
        // The memoire is serialized with default serializer options, whereas the reply below is
        // read with JsonSettings.Options.
        var jsonContent = new StringContent(JsonSerializer.Serialize(memoire), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync($"/api/v4/konfigurator/kunde/memoires/add?kundeid={kundeid}", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        var data = await JsonSerializer.DeserializeAsync<Result<KonfiguratorMemoireDto>>(stream, JsonSettings.Options);
        return data.Data;
    }

    public async Task<bool> DeleteMemoireAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v4/konfigurator/kunde/memoires/delete/{id}");
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();

        // Only the Succeeded flag of the non-generic Result is returned; the rest of the wrapper
        // is dropped.
        var data = await JsonSerializer.DeserializeAsync<Result>(stream, JsonSettings.Options);
        return data.Succeeded;
    }

}
