/*
 * Reads Vertreter records over HTTP: the parameterless overload fetches the full list, and the
 * other fetches one by vernr placed as a path segment. Both throw HttpRequestException on an error
 * status, so a 404 surfaces as an exception rather than null.
 */
using Api.Core.Models.Stammdaten;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Stammdaten.Vertreter;

public class VertreterService : IVertreterService
{
    private readonly ILogger<VertreterService> _logger;
    private readonly HttpClient _client;

    public VertreterService(ILogger<VertreterService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("VertreterService created.");
    }

    /// <inheritdoc />
    public async Task<List<Core.Models.Stammdaten.Vertreter>?> LoadVertreterAsync()
    {
        // The type is fully qualified because this namespace ends in Vertreter, and the bare name
        // would resolve to that namespace.
        List<Core.Models.Stammdaten.Vertreter>? vertreter = await _client.GetFromJsonAsync<List<Core.Models.Stammdaten.Vertreter>>("/api/v1/vertreter");
        return vertreter;
    }

    /// <inheritdoc />
    public async Task<Core.Models.Stammdaten.Vertreter?> LoadVertreterAsync(int vernr)
    {
        Core.Models.Stammdaten.Vertreter? vertreter = await _client.GetFromJsonAsync<Core.Models.Stammdaten.Vertreter>($"/api/v1/vertreter/{vernr}");
        return vertreter;
    }
}
