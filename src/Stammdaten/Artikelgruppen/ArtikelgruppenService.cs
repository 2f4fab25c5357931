/*
 * Loads the list of Artikelgruppe entries with one GET through the injected HttpClient.
 */
using Api.Core.Models.Stammdaten;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Stammdaten.Artikelgruppen;

public class ArtikelgruppenService : IArtikelgruppenService
{
    private readonly ILogger<ArtikelgruppenService> _logger;
    private readonly HttpClient _client;

    public ArtikelgruppenService( ILogger<ArtikelgruppenService> logger, HttpClient client )
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace( "ArtikelgruppenService created." );
    }

    /// <inheritdoc/>
    public async Task<List<Artikelgruppe>> LoadArtikelgruppenAsync()
    {
        // GetFromJsonAsync throws HttpRequestException on an error status and parses with web
        // defaults. A JSON null body yields null, not an empty list.
        var agr = await _client.GetFromJsonAsync<List<Artikelgruppe>>( "/api/v1/artikelgruppen" );
        return agr;
    }
}
