/*
 * Reads and edits the price-list filter catalogue over an injected HttpClient. The four GET
 * methods fetch the ArtikelFilter, LegierungFilter, Gravurfilter and SonneMondMorgen lists and
 * throw on an error status. Search and save post a JSON body, require a success status and decode
 * the reply with JsonSettings.Options. Delete reports the outcome as a bool instead, so a failed
 * delete returns false while a failed save throws.
 */
using Api.Core.Models.Preisliste;
using Api.Core.Models.RestRequests.Preisliste;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Preisliste;

public class FilterService : IFilterService
{
    private readonly ILogger _logger;
    private readonly HttpClient _client;

    public FilterService(
        ILogger<FilterService> logger,
        HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("FilterService created.");
    }

    public async Task<List<ArtikelFilter>> GetArtikelFilterAsync()
    {
        var filter = await _client.GetFromJsonAsync<List<ArtikelFilter>>("/api/v1/filter/preisliste/artikelfilter");
        return filter;
    }

    public async Task<List<LegierungFilter>> GetLegierungFilterAsync()
    {
        var filter = await _client.GetFromJsonAsync<List<LegierungFilter>>("/api/v1/Filter/preisliste/legierungfilter");
        return filter;
    }

    public async Task<List<Gravurfilter>> GetGravurFilterAsync()
    {
        var filter = await _client.GetFromJsonAsync<List<Gravurfilter>>("/api/v1/Filter/preisliste/gravurfilter");
        return filter;
    }

#pragma warning disable S1192,S125
    public async Task<List<SonneMondMorgenResponse>> GetSonneMondMorgenAsync()
    {
        var filter = await _client.GetFromJsonAsync<List<SonneMondMorgenResponse>>("/api/v1/Filter/preisliste/sonnemond");
        return filter;
    }
#pragma warning restore S1192,S125

#pragma warning disable S1075,S1192

    public async Task<List<ArtikelFilterExtended>> SearchForFilterAsync(string searchValue)
    {
        // The search term travels wrapped in a request body, not in the path or query string, so
        // it needs no URL escaping.
        var searchRequest = new FilterSearchRequest { SearchValue = searchValue };
        var jsonContent = new StringContent(JsonSerializer.Serialize(searchRequest), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v1/filter/preisliste/artikelfilter/search", jsonContent);
        // Throws HttpRequestException on an error status before any of the body is read.
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<List<ArtikelFilterExtended>>(
            stream, JsonSettings.Options);
        return data;
    }

    public async Task<ArtikelFilter> SaveArtikelFilterAsync(ArtikelFilter artikelFilter)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(artikelFilter), Encoding.UTF8, "application/json");

        // Callers get the object decoded from the server's reply, not the instance they passed in.
        var response = await _client.PostAsync("/api/v1/filter/preisliste/artikelfilter", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelFilter>(
            stream, JsonSettings.Options);
        return data;
    }

    public async Task<bool> DeleteFilterAsync(int id)
    {
        var response = await _client.DeleteAsync($"/api/v1/filter/preisliste/artikelfilter/{id}");
        // Only the status is read, and a non-success status gives false; transport failures still
        // throw from DeleteAsync.
        return response.IsSuccessStatusCode;
    }

#pragma warning restore S1075,S1192

}
