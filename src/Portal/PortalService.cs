/*
 * Wraps a portal REST API in typed async calls over one injected HttpClient, whose relative paths
 * resolve against that client's BaseAddress. The GET calls decode the body with GetFromJsonAsync's
 * web defaults and throw HttpRequestException on an error status. The two POST calls serialize the
 * request with default serializer options, call EnsureSuccessStatusCode, and then stream-decode
 * the reply with JsonSettings.Options. No state is kept between requests, so the methods can be
 * called in any order.
 */
using Api.Core.Models.Portal;
using Api.Core.Models.RestRequests.Portal;
using Api.Core.Models.RestResponse.Portal;
using Api.Core.Models.Stammdaten;
using Api.Core.Models.Usysteme;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Portal;

public class PortalService : IPortalService
{
    private readonly ILogger _logger;
    /// <summary>
    /// Supplied by the caller and never disposed here; every request in the class goes through it.
    /// </summary>
    private readonly HttpClient _client;

    public PortalService(
        ILogger<PortalService> logger,
        HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("PortalService created.");
    }

    public async Task<List<Usystem>> LoadUsystemeFromKundeAsync(int kdnr)
    {
        var usystemeResponse = await _client.GetFromJsonAsync<List<Usystem>>($"/api/v1/usysteme/{kdnr}");
        return usystemeResponse;
    }

    /// <summary>
    /// Same route as the one-argument overload with mand appended as a second segment, e.g. kdnr
    /// 1001 and mand 2 request /api/v1/usysteme/1001/2.
    /// </summary>
    public async Task<List<Usystem>> LoadUsystemeFromKundeAsync(int kdnr, int mand)
    {
        var usystemeResponse = await _client.GetFromJsonAsync<List<Usystem>>($"/api/v1/usysteme/{kdnr}/{mand}");
        return usystemeResponse;
    }

    public async Task<List<Mitbewerber>> LoadMitbewerberAsync(int mand)
    {
        var mitbewerber = await _client.GetFromJsonAsync<List<Mitbewerber>>($"/api/v1/mitbewerber/{mand}");
        return mitbewerber;
    }

    public async Task<List<UsystemUmsatzRestResponse>> LoadUsystemUmsatzFromKundeAsync(UsystemUmsatzRestRequest request)
    {
        // Serialized with default options; JsonSettings.Options governs only the reading of the
        // reply.
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v1/usysteme/umsatz", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<List<UsystemUmsatzRestResponse>>(
            stream, JsonSettings.Options);
        return data;
    }

    public async Task<List<KundenMitbewerber>> LoadMitbewerberDataAsync(MitbewerberRequest request)
    {
        var jsonContent = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");

        var response = await _client.PostAsync("/api/v1/mitbewerber/kunden", jsonContent);
        response.EnsureSuccessStatusCode();

        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<List<KundenMitbewerber>>(
            stream, JsonSettings.Options);
        return data;
    }

#pragma warning disable S1075
    /// <summary>
    /// Returns null when the server answers with a JSON null body; an error status throws instead
    /// of yielding null.
    /// </summary>
    public async Task<WebContactItem?> LoadWebContactAsync(int kdnr)
    {
        var response = await _client.GetFromJsonAsync<WebContactItem>($"/api/v1/webcontact/{kdnr}");
        return response;
    }

#pragma warning restore S1075

}
