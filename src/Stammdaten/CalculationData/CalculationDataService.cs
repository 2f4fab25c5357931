/*
 * Asks the calculation API whether a Kalkulation exists, using two overloads picked by request
 * type, and lists all Kalkulation Artikel. Each existence check posts its request as UTF-8 JSON to
 * its own path and reads the reply as a bare JSON bool. The list comes from a plain GET.
 */
using Api.Core.Models.RestRequests.Stammaten;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Stammdaten.CalculationData;

public class CalculationDataService : ICalculationDataService
{
    private readonly ILogger<CalculationDataService> _logger;
    private readonly HttpClient _client;

    /// <summary>
    /// Initializes a new instance of the <see cref="CalculationDataService"/> class.
    /// </summary>
    /// <param name="client">The HTTP client for API calls.</param>
    /// <param name="logger">The logger instance.</param>
    public CalculationDataService( HttpClient client, ILogger<CalculationDataService> logger )
    {
        _client = client;
        _logger = logger;
        // Structured template: the service name is logged as a named property rather than as fixed
        // text.
        _logger.LogTrace( "{ServiceName} created.", nameof( CalculationDataService ) );
    }

    /// <inheritdoc/>
    public async Task<bool> KalkulationExistAsync( KalkulationExistsRestRequest request )
    { 
        var jsonContent = new StringContent( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        var response = await _client.PostAsync( "/api/v1/calculation/exists", jsonContent );
        // An error status throws HttpRequestException before the body is read as a bool.
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        // The body must be the JSON literal true or false. A null, empty or any other value throws
        // JsonException because bool is not nullable.
        var data = await JsonSerializer.DeserializeAsync<bool>( stream, Settings.JsonSettings.Options );

        return data;
    }
    /// <inheritdoc/>
    public async Task<bool> KalkulationExistAsync( KalkulationLegierungExistsRestRequest request )
    {
        // Same flow as the other overload, but this request goes to the legierung/exists path, so
        // the argument type decides which endpoint is asked.
        var jsonContent = new StringContent( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        var response = await _client.PostAsync( "/api/v1/calculation/legierung/exists", jsonContent );
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<bool>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<List<string>> GetAllKalkulationArtikel()
    {
        // Returns the strings as sent. An error status throws HttpRequestException.
        var alleArtikel = await _client.GetFromJsonAsync<List<string>>( "/api/v1/calculation" );

        return alleArtikel;
    }
}
