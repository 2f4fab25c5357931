/*
 * Loads the UsystemData list for one name with a GET whose last path segment is the escaped name,
 * e.g. "a b" becomes a%20b. The call throws on an error status and returns null only for a JSON
 * null body.
 */
using Api.Core.Models.Usysteme;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Usysteme;

public class UsystemDataService : IUsystemDataService
{
    private readonly ILogger<UsystemDataService> _logger;
    private readonly HttpClient _client;

    public UsystemDataService(ILogger<UsystemDataService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("UsystemDataService created.");
    }

    /// <inheritdoc />
    public async Task<List<UsystemData>?> LoadAllAsync(string name)
    {
        // The name is escaped, so a name containing '/' or '?' keeps the route.
        List<UsystemData>? usystemData = await _client.GetFromJsonAsync<List<UsystemData>>("/api/v1/usysteme/data/" + Uri.EscapeDataString(name));
        return usystemData;
    }
}
