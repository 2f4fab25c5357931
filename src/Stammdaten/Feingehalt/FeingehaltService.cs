/*
 * Retrieves every Feingehalt record from the API with a single GET and returns the deserialized
 * list without caching, so each call goes to the server.
 */
using System.Net.Http.Json;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Feingehalt;

public class FeingehaltService : IFeingehaltService
{
    private readonly ILogger<FeingehaltService> _logger;

    private readonly HttpClient _client;


    public FeingehaltService(ILogger<FeingehaltService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("FeingehaltService created.");
    }

    public async Task<List<Core.Models.Stammdaten.Feingehalt>> LoadAllFeingehalteAsync()
    {
        // The type is fully qualified because inside namespace Feingehalt the simple name resolves
        // to the namespace, not the model class.
        var feingehalte =
            await _client.GetFromJsonAsync<List<Core.Models.Stammdaten.Feingehalt>>($"/api/v1/feingehalt");
        return feingehalte;
    }
}
