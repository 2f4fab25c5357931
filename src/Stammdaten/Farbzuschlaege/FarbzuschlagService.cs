/*
 * Loads colour surcharges from the API: one surcharge for a colour number and width, all
 * surcharges of one colour, or all of them. The white-gold view reuses the per-colour load and
 * maps each entry onto WeissgoldZuschlag.
 */
using System.Globalization;
using System.Net.Http.Json;

using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Farbzuschlaege;

public class FarbzuschlagService : IFarbzuschlagService
{
    private readonly ILogger<FarbzuschlagService> _logger;

    private readonly HttpClient _client;


    public FarbzuschlagService(ILogger<FarbzuschlagService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;

        _logger.LogTrace("FarbzuschlagService created.");
    }

    /// <summary>
    /// breite goes into the URL path formatted with the invariant culture.
    /// </summary>
    public async Task<FarbZuschlag> LoadFarbZuschlagAsync(int farbnr, double breite)
    {
        // For breite 2.5 the path ends in /2.5 whatever the thread culture; a German culture would
        // otherwise produce 2,5.
        var zuschlag = await _client.GetFromJsonAsync<FarbZuschlag>($"/api/v1/farbzuschlag/{farbnr}/{breite.ToString(CultureInfo.InvariantCulture)}");
        return zuschlag;
    }

    /// <summary>
    /// List loads use the plural route farbzuschlaege, while the single lookup above uses
    /// farbzuschlag.
    /// </summary>
    public async Task<List<FarbZuschlag>> LoadFarbZuschlaegeAsync(int farbnr)
    {
        var zuschlaege = await _client.GetFromJsonAsync<List<FarbZuschlag>>($"/api/v1/farbzuschlaege/{farbnr}");
        return zuschlaege;
    }

    public async Task<List<FarbZuschlag>> LoadFarbZuschlaegeAsync()
    {
        var zuschlaege = await _client.GetFromJsonAsync<List<FarbZuschlag>>($"/api/v1/farbzuschlaege");
        return zuschlaege;
    }
    public async Task<List<WeissgoldZuschlag>> LoadAllWeissgoldZuschlaegeAsync()
    {
        // Passes the fixed colour number 2 to the per-colour load. Each FarbZuschlag becomes a new
        // WeissgoldZuschlag with the same Breite and Zuschlag, in the server's order, and all
        // other fields are dropped.
        var zuschlaege = await LoadFarbZuschlaegeAsync(2);
        return zuschlaege.Select(farbZuschlag =>  new WeissgoldZuschlag{ Breite = farbZuschlag.Breite, Zuschlag = farbZuschlag.Zuschlag }).ToList();
    }
}
