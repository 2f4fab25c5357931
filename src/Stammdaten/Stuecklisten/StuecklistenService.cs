/*
 * Loads StuecklistenTeil lists from the remote API in two ways: a filtered load that posts a
 * StuecklistenRequest, and a GET of the whole collection at the same path. Both rely on the
 * injected client's base address. The POST path reads the body with JsonSettings.Options, while
 * the GET path uses the web defaults of GetFromJsonAsync.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Stammdaten.Stuecklisten;

public class StuecklistenService : IStuecklistenService
{
    private readonly ILogger<StuecklistenService> _logger;
    private readonly HttpClient _client;

    public StuecklistenService(ILogger<StuecklistenService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("StuecklistenService created.");
    }

    /// <inheritdoc />
    public async Task<List<StuecklistenTeil>?> LoadStuecklisteAsync(StuecklistenRequest request)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/stuecklisten", jsonContent);
        // Throws on an error status, so a null result means the body was JSON null.
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        List<StuecklistenTeil>? stuecklisten = await JsonSerializer.DeserializeAsync<List<StuecklistenTeil>>(rstream, JsonSettings.Options);

        return stuecklisten;
    }

    public async Task<List<StuecklistenTeil>?> LoadStuecklistenAsync()
    {
        List<StuecklistenTeil>? stuecklisten = await _client.GetFromJsonAsync<List<StuecklistenTeil>>("/api/v1/stuecklisten");

        return stuecklisten;
    }
}
