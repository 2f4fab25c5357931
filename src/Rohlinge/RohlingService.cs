/*
 * Sends Rohling requests to REST endpoints through the injected HttpClient and turns the JSON
 * replies into model objects. It covers calculation, configurations (general, by kdnr, ids,
 * create, delete), metals and their basis, stones and stone types, a Meldung, orders and a
 * per-kdnr overview. Reads go through GetFromJsonAsync, which throws HttpRequestException on an
 * error status and parses with web defaults. Writes serialize the argument with default
 * JsonSerializer options and send it as UTF-8 JSON. Most then call EnsureSuccessStatusCode and,
 * except CreateConfigAsync, read the reply with Settings.JsonSettings.Options, while
 * SaveMetallAsync and SaveMetallBasisAsync only report success as a bool.
 */
using Api.Core.Models.Preisliste;
using Api.Core.Models.RestRequests.BestellungShop;
using Api.Core.Models.RestRequests.Rohlinge;
using Api.Core.Models.RestResponse;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Core.Models.Rohlinge;
using Api.Core.Models.Stammdaten;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Rohlinge;

public class RohlingService : IRohlingService
{
    private readonly ILogger<RohlingService> _logger;
    /// <summary>
    /// The only state the methods use. Every path below is relative, so this client must carry a
    /// BaseAddress or each call throws InvalidOperationException.
    /// </summary>
    private readonly HttpClient _client;

    public RohlingService( ILogger<RohlingService> logger, HttpClient client )
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace( "RohlingService created." );
    }

    /// <inheritdoc/>
    public async Task<CalculationResultGewicht> CalculateRohlingAsync(RohlingCalculationRequest request)
    {
        // The body uses default JsonSerializer options, so property names go out as declared in
        // C#, while the reply below is parsed with Settings.JsonSettings.Options. Renaming a
        // property on the request model changes the name sent here.
        StringContent jsonContent = new( JsonSerializer.Serialize(request), Encoding.UTF8, "application/json" );
        HttpResponseMessage calculationResponse = await _client.PostAsync( "/api/v1/rohling/calculation", jsonContent );
        // Throws HttpRequestException on a non-2xx status, so an error body is never parsed as a
        // CalculationResultGewicht.
        calculationResponse.EnsureSuccessStatusCode();
        var stream = await calculationResponse.Content.ReadAsStreamAsync();
        // A body of the JSON literal null gives a null result. An empty or malformed body throws
        // JsonException.
        var data = await JsonSerializer.DeserializeAsync<CalculationResultGewicht>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<ConfigRohlinge> LoadRohlingConfigAsync()
    {
        // GetFromJsonAsync parses with web defaults (camelCase, case-insensitive names), unlike
        // the reply of SaveRohlingConfigAsync, which uses Settings.JsonSettings.Options.
        var cfg = await _client.GetFromJsonAsync<ConfigRohlinge>( "/api/v1/rohlingeconfig/rohlinge/config" );
        return cfg;
    }

    /// <inheritdoc/>
    public async Task<ConfigRohlinge> LoadRohlingConfigForKundeAsync(int kdnr)
    {
        // kdnr becomes a path segment, e.g. 1234 requests
        // /api/v1/rohlingeconfig/rohlinge/config/1234.
        var cfg = await _client.GetFromJsonAsync<ConfigRohlinge>( $"/api/v1/rohlingeconfig/rohlinge/config/{kdnr}" );
        return cfg;
    }

    /// <inheritdoc/>
    public async Task<List<ConfigId>> LoadIdsAsync()
    {
        var ids = await _client.GetFromJsonAsync<List<ConfigId>>("/api/v1/rohlingeconfig/rohlinge/config/ids");
        return ids;
    }

    /// <inheritdoc/>
    public async Task<ConfigRohlinge> SaveRohlingConfigAsync( ConfigRohlinge cfg )
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( cfg ), Encoding.UTF8, "application/json" );
        // Sent as PUT. The configuration the server returns is handed back, so callers get the
        // server's reply rather than their own cfg object.
        HttpResponseMessage rohlingConfigResponse = await _client.PutAsync( "/api/v1/rohlingeconfig/rohlinge/config", jsonContent );
        rohlingConfigResponse.EnsureSuccessStatusCode();
        var stream = await rohlingConfigResponse.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<ConfigRohlinge>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task CreateConfigAsync( CreateRohlingKundeRequest request )
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( request ), Encoding.UTF8, "application/json" );
        HttpResponseMessage rohlingConfigResponse = await _client.PostAsync( "/api/v1/rohlingeconfig/rohlinge/config/create", jsonContent );
        // Only the status matters here; any reply body is discarded.
        rohlingConfigResponse.EnsureSuccessStatusCode();
    }

    /// <inheritdoc/>
    public async Task DeleteConfigAsync(int kdnr)
    {
        // Deletes under the kunde segment, not the config path that LoadRohlingConfigForKundeAsync
        // reads for the same kdnr.
        var deleteResponse = await _client.DeleteAsync($"/api/v1/rohlingeconfig/rohlinge/kunde/{kdnr}");
        deleteResponse.EnsureSuccessStatusCode();
    }

    /// <inheritdoc/>
    public async Task<List<MetallRohlinge>> LoadMetalleAsync()
    {
        var metalle = await _client.GetFromJsonAsync<List<MetallRohlinge>>( "/api/v1/RohlingeMetall/rohlinge/metalle" );
        return metalle;
    }

    /// <inheritdoc/>
    public async Task<MetallRohlinge> LoadMetallAsync(int id)
    {
        var metall = await _client.GetFromJsonAsync<MetallRohlinge>( $"/api/v1/RohlingeMetall/rohlinge/metall/{id}" );
        return metall;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveMetallAsync(MetallRohlinge metall)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( metall ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/RohlingeMetall/rohlinge/metall", jsonContent );
        // An error status returns false instead of throwing. A transport failure inside PostAsync
        // still throws.
        return response.IsSuccessStatusCode;
    }

    /// <inheritdoc/>
    public async Task<MetallBasis> LoadMetallBasisAsync()
    {
        var basis = await _client.GetFromJsonAsync<MetallBasis>( "/api/v1/RohlingeMetall/rohlinge/basis" );
        return basis;
    }

    /// <inheritdoc/>
    public async Task<bool> SaveMetallBasisAsync(MetallBasis basis)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( basis ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/RohlingeMetall/rohlinge/basis", jsonContent );
        // Same contract as SaveMetallAsync: false on an error status, and no reply body is read.
        return response.IsSuccessStatusCode;
    }

    /// <inheritdoc/>
    public async Task<List<SteinPreis>> LoadSteineAsync ()
    {
        var steine = await _client.GetFromJsonAsync<List<SteinPreis>>( "/api/v1/rohlinge/steine" );
        return steine;
    }

    /// <inheritdoc/>
    public async Task<SteinPreis> LoadSteinAsync(int id)
    {
        var stein = await _client.GetFromJsonAsync<SteinPreis>( $"/api/v1/rohlinge/steine/{id}" );
        return stein;
    }

    /// <inheritdoc/>
    public async Task<List<SteinPreis>> LoadSteineByTypeAsync (int type)
    {
        // type is put into the path as is, e.g. 2 requests /api/v1/rohlinge/steine/typ/2.
        var steine = await _client.GetFromJsonAsync<List<SteinPreis>>( $"/api/v1/rohlinge/steine/typ/{type}" );
        return steine;
    }

    /// <inheritdoc/>
    public async Task<List<SteinTyp>> LoadSteinTypenAsync()
    {
        var typen = await _client.GetFromJsonAsync<List<SteinTyp>>( "/api/v1/rohlinge/steine/types" );
        return typen;
    }

    /// <inheritdoc/>
    public async Task<SteinPreis> SaveSteinAsync(SteinPreis stein)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( stein ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/rohlinge/steine", jsonContent );
        // Throws on an error status. Otherwise the SteinPreis parsed from the reply, not the
        // argument, is returned.
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<SteinPreis>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<Meldung> LoadMeldungAsync()
    {
        var meldung = await _client.GetFromJsonAsync<Meldung>( "/api/v1/RohlingMeldung/meldung" );
        return meldung;
    }

    /// <inheritdoc/>
    public async Task<StatusResponse> SaveMeldungAsync(Meldung meldung)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( meldung ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/RohlingMeldung/meldung", jsonContent );
        // An error status throws. A 2xx reply is parsed as a StatusResponse and returned as is.
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<StatusResponse>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<RohlingOrder> CreateOrderAsync()
    {
        // A GET with no body on the same path SetOrderAsync posts to. The RohlingOrder comes
        // entirely from the server.
        var order = await _client.GetFromJsonAsync<RohlingOrder>( "/api/v1/rohling/order" );
        return order;
    }

    /// <inheritdoc/>
    public async Task<OrderResponse> SetOrderAsync(RohlingOrder order)
    {
        StringContent jsonContent = new( JsonSerializer.Serialize( order ), Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await _client.PostAsync( "/api/v1/rohling/order", jsonContent );
        // Throws before parsing if the order comes back with an error status. On success the
        // OrderResponse is read with Settings.JsonSettings.Options.
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var data = await JsonSerializer.DeserializeAsync<OrderResponse>( stream, Settings.JsonSettings.Options );

        return data;
    }

    /// <inheritdoc/>
    public async Task<RohlingUmsatzUebersichtDto> LoadRohlingUmsatzUebersichtAsync (int kdnr)
    {
        var data = await _client.GetFromJsonAsync<RohlingUmsatzUebersichtDto>( $"/api/v1/rohling/statistik/uebersicht/{kdnr}" );
        return data;
    }
}
