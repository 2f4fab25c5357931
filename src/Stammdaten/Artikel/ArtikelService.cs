/*
 * Fetches Artikel data over REST through the injected HttpClient: full lists, by Artikelgruppe, as
 * a JSON file response, by request or search, CNC entries and the list of Artikelnummern. Plain
 * lists come from GETs. Lookups that need a request object POST it as UTF-8 JSON, throw on an
 * error status and parse the reply with Settings.JsonSettings.Options. Several GET and POST calls
 * share a path, so the HTTP verb alone selects the operation.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;
using Api.Core.Models.Stammdaten;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Stammdaten.Artikel;

public class ArtikelService : IArtikelService
{
    private readonly ILogger<ArtikelService> _logger;
    private readonly HttpClient _client;

    public ArtikelService( ILogger<ArtikelService> logger, HttpClient client )
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace( "ArtikelService created." );
    }

    /// <inheritdoc/>
    public async Task<List<ArtikelBase>> LoadAllArtikelAsync()
    {
        // Same path as LoadArtikelByIdAsync: the GET here returns the whole list, while the POST
        // there returns a single ArtikelBase.
        var art = await _client.GetFromJsonAsync<List<ArtikelBase>>( "/api/v1/artikel" );
        return art;
    }

    /// <inheritdoc/>
    public async Task<List<ArtikelBase>> LoadArtikelByArtikelgruppeAsync(int agr)
    {
        // agr becomes a path segment, e.g. 12 requests /api/v1/artikel/artikelgruppe/12.
        var art = await _client.GetFromJsonAsync<List<ArtikelBase>>( $"/api/v1/artikel/artikelgruppe/{agr}" );
        return art;
    }

    /// <inheritdoc/>
    public async Task<JsonFileRestResponse> LoadAllByJsonFileAsync()
    {
        var art = await _client.GetFromJsonAsync<JsonFileRestResponse>( "/api/v1/artikel/file" );
        return art;
    }

    /// <inheritdoc/>
    public async Task<ArtikelBase> LoadArtikelByIdAsync( ArtikelRestRequest request )
    {
        // Serialized with default options, so the request's property names go out as declared in
        // C#.
        var jsonContent = new StringContent( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        var response = await _client.PostAsync( "/api/v1/artikel", jsonContent );
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ArtikelBase>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<List<ArtikelBase>> SearchArtikelAsync(ArtikelSucheRestRequest request)
    {
        var jsonContent = new StringContent( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        var response = await _client.PostAsync( "/api/v1/artikel/search", jsonContent );
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        // An empty JSON array gives an empty list. A JSON null body gives null rather than an
        // empty list.
        var data = await JsonSerializer.DeserializeAsync<List<ArtikelBase>>(stream, Settings.JsonSettings.Options);

        return data;
    }

    /// <inheritdoc/>
    public async Task<List<CncArtikel>> LoadAllCncArtikelAsync ()
    {
        var art = await _client.GetFromJsonAsync<List<CncArtikel>>( "/api/v1/artikel/cnc" );
        return art;
    }

    /// <inheritdoc/>
    public async Task<CncArtikel> LoadCncArtikelAsync(string artikelnummer)
    {
        // Only Artikelnummer is set; every other request field is sent with its default value.
        var request = new ArtikelRestRequest
        {
            Artikelnummer = artikelnummer
        };

        var jsonContent = new StringContent( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        // POSTs to the path that LoadAllCncArtikelAsync GETs, so the verb picks one CncArtikel
        // instead of the whole list.
        var response = await _client.PostAsync( "/api/v1/artikel/cnc", jsonContent );
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<CncArtikel>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<List<ArtikelnummerResponse>> LoadAllArtikelnummernAsync ()
    {
        var art = await _client.GetFromJsonAsync<List<ArtikelnummerResponse>>( "/api/v1/artikel/artikelnummern" );
        return art;
    }
}
