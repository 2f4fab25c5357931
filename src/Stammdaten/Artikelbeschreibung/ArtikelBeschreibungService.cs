/*
 * Loads one BeschreibungsKatalog by number with a single GET through the injected HttpClient.
 */
using Api.Core.Models.Stammdaten;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;

namespace Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung;

public class ArtikelBeschreibungService : IArtikelBeschreibungService
{
    private readonly ILogger<ArtikelBeschreibungService> _logger;
    private readonly HttpClient _client;

    public ArtikelBeschreibungService( ILogger<ArtikelBeschreibungService> logger, HttpClient client )
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace( "ArtikelBeschreibungService created." );
    }

    public async Task<BeschreibungsKatalog> LoadBeschreibungByIdAsync(int bknr)
    {
        // bknr becomes a path segment, e.g. 7 requests /api/v1/ArtikelBeschreibung/beschreibung/7.
        // An error status throws HttpRequestException.
        var bk = await _client.GetFromJsonAsync<BeschreibungsKatalog>( $"/api/v1/ArtikelBeschreibung/beschreibung/{bknr}" );
        return bk;
    }
}
