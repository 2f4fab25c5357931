/*
 * Reads, saves and deletes metal master records through the API. Loads use GetFromJsonAsync. The
 * save POSTs the whole record as JSON and returns the record parsed from the reply, and the delete
 * reports success as a bool. The list route is the plural metalle, while single-record routes use
 * metall.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;

namespace Api.Gt.Client.Services.Stammdaten.Metall;

public class MetallService : IMetallService
{
    private readonly ILogger<MetallService> _logger;
    private readonly HttpClient _client;

    public MetallService(ILogger<MetallService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("MetallService created.");
    }

    public async Task<List<Core.Models.Stammdaten.Metall>> LoadMetalleAsync()
    {
        var metalle = await _client.GetFromJsonAsync<List<Core.Models.Stammdaten.Metall>>($"/api/v1/metalle");
        return metalle;
    }

    public async Task<Core.Models.Stammdaten.Metall> LoadMetallAsync(int id)
    {
        var metall = await _client.GetFromJsonAsync<Core.Models.Stammdaten.Metall>($"/api/v1/metall/{id}");
        return metall;
    }

    public async Task<Core.Models.Stammdaten.Metall> SaveMetallAsync(Core.Models.Stammdaten.Metall data)
    {
        // Saving uses POST with the full record and no id in the URL; the return value comes from
        // the server's reply, parsed with JsonSettings.Options, not from the object passed in.
        var jsonContent = new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, "application/json");

        // Make the POST request
        var response = await _client.PostAsync($"/api/v1/metall", jsonContent);
        // A non-2xx reply throws HttpRequestException here, before any body parsing.
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();
        var result = await JsonSerializer.DeserializeAsync<Core.Models.Stammdaten.Metall>(stream, JsonSettings.Options);
        return result;
    }

    public async Task<bool> DeleteMetallAsync(int id)
    {
        // Returns false for any non-success status instead of throwing; only transport errors
        // propagate.
        var response = await _client.DeleteAsync($"/api/v1/metall/{id}");
        return response.IsSuccessStatusCode;
    }
}
