using Api.Core.Models.RestResponse;
using Api.Core.Models.Usysteme;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Usysteme;

/// <summary>
/// Client for loading, saving and deleting systems by name.
/// </summary>
public class UsystemService : IUsystemService
{
    private readonly ILogger<UsystemService> _logger;
    private readonly HttpClient _client;

    public UsystemService(ILogger<UsystemService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("UsystemService created.");
    }

    /// <inheritdoc />
    public async Task<List<Usystem>?> LoadUsystemeAsync()
    {
        List<Usystem>? usysteme = await _client.GetFromJsonAsync<List<Usystem>>("/api/v1/usystem");
        return usysteme;
    }

    /// <inheritdoc />
    public async Task<Usystem?> LoadUsystemAsync(string name)
    {
        // The name is escaped, so '/' or '?' in it stays part of the name.
        Usystem? usystem = await _client.GetFromJsonAsync<Usystem>("/api/v1/usystem/" + Uri.EscapeDataString(name));
        return usystem;
    }

    public async Task<List<UsystemNameResponse>?> LoadUsystemNames()
    {
        var unames = await _client.GetFromJsonAsync<List<UsystemNameResponse>>("/api/v1/usystem/usystemnames");
        return unames;
    }

    /// <summary>
    /// Posts the whole object and returns the server's version as deserialized from the response.
    /// </summary>
    public async Task<Usystem?> SaveUsystemAsync(Usystem usystem)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(usystem), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usystem", jsonContent);
        response.EnsureSuccessStatusCode();

        Stream stream = await response.Content.ReadAsStreamAsync();

        Usystem? data = await JsonSerializer.DeserializeAsync<Usystem>(stream, JsonSettings.Options);

        // return Usystem if response is successful
        return data;
    }

    /// <summary>
    /// Unlike the other calls this never throws on an error status; it reports success as a bool.
    /// The name is escaped into the query string, so '&amp;' or '#' in it stays part of the name.
    /// </summary>
    public async Task<bool> DeleteUsystemAsync(string name)
    {
        HttpResponseMessage response = await _client.DeleteAsync("/api/v1/usystem?name=" + Uri.EscapeDataString(name));

        return response.IsSuccessStatusCode;
    }
}
