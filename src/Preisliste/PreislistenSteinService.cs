/*
 * Loads, saves and deletes Stein entries and loads SteinTyp entries through an injected
 * HttpClient, all under /api/v1/preisliste. Loads throw on an error status. Save also throws on an
 * error status and returns the server's decoded copy, while delete returns the status as a bool. A
 * stone is deleted by its type and carat pair rather than by an id.
 */
using Api.Core.Models.Preisliste;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Globalization;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Preisliste;

public class PreislistenSteinService : IPreislistenSteinService
{
    private readonly ILogger<PreislistenSteinService> _logger;
    private readonly HttpClient _client;

    public PreislistenSteinService(
       HttpClient client,
        ILogger<PreislistenSteinService> logger)
    {
        _client = client;
        _logger = logger;
        _logger.LogTrace("PreislistenSteinService created.");
    }

    public async Task<List<Stein>> LoadAllStonesAsync()
    {
        var steine = await _client.GetFromJsonAsync<List<Stein>>("/api/v1/preisliste/steine");
        return steine;
    }

    public async Task<List<Stein>> LoadStonesByTypeAsync(int type)
    {
        // The type number becomes a path segment, e.g. type 4 requests
        // /api/v1/preisliste/steine/4; the unfiltered list comes from the route without it.
        var steine = await _client.GetFromJsonAsync<List<Stein>>($"/api/v1/preisliste/steine/{type}");
        return steine;
    }

    /// <summary>
    /// Deserializes the response body with JsonSettings.Options. An error status throws
    /// HttpRequestException before reading.
    /// </summary>
    public async Task<Stein> SaveStoneAsync(Stein stone)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(stone), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v1/preisliste/steine", jsonContent);
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<Stein>(
            stream, JsonSettings.Options);
        return data;
    }

    /// <summary>
    /// The carat is formatted into the path with the invariant culture, so its decimal point stays a
    /// point.
    /// </summary>
    public async Task<bool> DeleteStoneAsync(int type, double carat)
    {
        // Example: type 3 and carat 0.25 give /api/v1/preisliste/steine/3/0.25, whereas plain
        // ToString under a comma-decimal culture would give 0,25.
        var response = await _client.DeleteAsync($"/api/v1/preisliste/steine/{type}/{carat.ToString(CultureInfo.InvariantCulture)}");
        // A non-success status gives false rather than throwing.
        return response.IsSuccessStatusCode;
    }

    public async Task<List<SteinTyp>> LoadAllStoneTypesAsync()
    {
        var steine = await _client.GetFromJsonAsync<List<SteinTyp>>("/api/v1/preisliste/steintypen");
        return steine;
    }


}
