/*
 * Reads and saves ArtikelZusatzText entries over REST through the injected HttpClient. Saving one
 * entry posts to the save path. Saving a list posts to the same base path the full list is read
 * from. Both throw HttpRequestException on an error status and ignore any reply body.
 */
using Api.Core.Models.Stammdaten;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Stammdaten.ArtikelZusatz;

public class ArtikelZusatzService : IArtikelZusatzService
{
    private readonly ILogger<ArtikelZusatzService> _logger;
    private readonly HttpClient _client;

    /// <summary>
    /// Initializes a new instance of the <see cref="ArtikelZusatzService"/> class.
    /// </summary>
    /// <param name="logger">The logger interface.</param>
    /// <param name="client">The HTTP client.</param>
    public ArtikelZusatzService( ILogger<ArtikelZusatzService> logger, HttpClient client )
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace( "ArtikelZusatzService created." );
    }

    /// <inheritdoc/>
    public async Task<List<ArtikelZusatzText>> LoadAllArtikelZusatzAsync()
    {
        // GetFromJsonAsync throws on an error status and returns null for a JSON null body.
        var agz = await _client.GetFromJsonAsync<List<ArtikelZusatzText>>( "/api/v1/artikelzusatz" );
        return agz;
    }

    /// <inheritdoc/>
    public async Task SaveArtikelZusatzAsync(ArtikelZusatzText zusatzText)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( zusatzText ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/artikelzusatz/save", jsonContent );
        response.EnsureSuccessStatusCode();
    }

    /// <inheritdoc/>
    public async Task SaveArtikelZusatzListAsync(List<ArtikelZusatzText> zusatzTexte )
    {
        // The whole list is serialized into one body with default options, so a single request
        // carries every entry; an empty list sends [].
        StringContent jsonContent = new( JsonSerializer.Serialize( zusatzTexte ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/artikelzusatz", jsonContent );
        response.EnsureSuccessStatusCode();
    }
}
