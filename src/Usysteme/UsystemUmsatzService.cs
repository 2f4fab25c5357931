/*
 * Reads Usystem and Umsatz data per kdnr from the remote API, all under /api/v1/usysteme/usysteme.
 * Most methods are single GETs that throw on an error status. The DateTime overload of the
 * date-range load only splits its dates and delegates to the int overload.
 * LoadUmsatzKundeSystemAsync is the one POST and reads its body with JsonSettings.Options. The
 * umsatz routes differ by segment count and literals, so argument order in each path matters.
 */
using Api.Core.Models.RestRequests.Preisliste;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Core.Models.Usysteme;
using Api.Gt.Client.Settings;
using Microsoft.Extensions.Logging;
using System.Net.Http.Json;
using System.Net.Mime;
using System.Text;
using System.Text.Json;

namespace Api.Gt.Client.Services.Usysteme;

public class UsystemUmsatzService : IUsystemUmsatzService
{
    private readonly ILogger<UsystemUmsatzService> _logger;
    private readonly HttpClient _client;

    public UsystemUmsatzService(ILogger<UsystemUmsatzService> logger, HttpClient client)
    {
        _logger = logger;
        _client = client;
        _logger.LogTrace("UsystemUmsatzService created.");
    }

    /// <inheritdoc />
    public async Task<List<Usystem>?> LoadUsystemeFromKundeAsync(int kdnr)
    {
        List<Usystem>? usysteme = await _client.GetFromJsonAsync<List<Usystem>>($"/api/v1/usysteme/usysteme/kunde/{kdnr}");
        return usysteme;
    }

    /// <inheritdoc />
    public async Task<List<string>?> LoadUsystemeAsync()
    {
        // Returns plain strings, unlike the kunde call above, which yields full Usystem objects.
        List<string>? usysteme = await _client.GetFromJsonAsync<List<string>>("/api/v1/usysteme/usysteme");
        return usysteme;
    }

    /// <inheritdoc />
    public async Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeAsync(int kdnr, int year)
    {
        // For example, kdnr 1001 and year 2023 request /umsatz/1001/2023; with one segment fewer,
        // the kumuliert call without years is hit.
        List<UsystemUmsatzResponse>? umsaetze = await _client.GetFromJsonAsync<List<UsystemUmsatzResponse>>
            ($"/api/v1/usysteme/usysteme/umsatz/{kdnr}/{year}");

        return umsaetze;
    }

    /// <inheritdoc />
    public async Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeDateRangeAsync(int kdnr,
        int startYear, int startMonth, int startDay,
        int endYear, int endMonth, int endDay)
    {

        // Date parts are not zero-padded and kdnr goes in the query: 2023-03-05 to 2023-12-31 for
        // kdnr 42 becomes /umsatz/2023/3/5/2023/12/31?kdnr=42.
        List<UsystemUmsatzResponse>? umsaetze = await _client.GetFromJsonAsync<List<UsystemUmsatzResponse>>
            ($"/api/v1/usysteme/usysteme/umsatz/{startYear}/{startMonth}/{startDay}/{endYear}/{endMonth}/{endDay}?kdnr={kdnr}");

        return umsaetze;
    }

    /// <inheritdoc />
    public async Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeDateRangeAsync(int kdnr, DateTime startDate, DateTime endDate)
    {
        // Only Year, Month and Day are passed on, so the time of day and DateTimeKind of both
        // dates are dropped.
        return await LoadUmsatzKundeDateRangeAsync(kdnr, startDate.Year, startDate.Month, startDate.Day,
                                                         endDate.Year, endDate.Month, endDate.Day);
    }

    /// <inheritdoc />
    public async Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeKumuliertAsync(int kdnr)
    {
        // Only kdnr is in the path here; the overload with years adds a kumuliert segment before
        // it.
        List<UsystemUmsatzResponse>? umsaetze = await _client.GetFromJsonAsync<List<UsystemUmsatzResponse>>
            ($"/api/v1/usysteme/usysteme/umsatz/{kdnr}");

        return umsaetze;
    }

    /// <inheritdoc />
    public async Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeKumuliertAsync(int kdnr, int years)
    {
        // For example, kdnr 42 and years 3 request /umsatz/kumuliert/42/3.
        List<UsystemUmsatzResponse>? umsaetze = await _client.GetFromJsonAsync<List<UsystemUmsatzResponse>>
            ($"/api/v1/usysteme/usysteme/umsatz/kumuliert/{kdnr}/{years}");

        return umsaetze;
    }

    /// <inheritdoc />
    public async Task<UsystemUmsatzResponseDetail?> LoadUmsatzKundeSystemAsync(UsystemUmsatzRequest usystemUmsatzRequest)
    {
        var jsonContent =
            new StringContent(JsonSerializer.Serialize(usystemUmsatzRequest), Encoding.UTF8, MediaTypeNames.Application.Json);

        HttpResponseMessage response = await _client.PostAsync("/api/v1/usysteme/usysteme/umsatz", jsonContent);
        // Throws before reading, so the detail is either parsed from a success body or the call
        // fails.
        response.EnsureSuccessStatusCode();

        Stream rstream = await response.Content.ReadAsStreamAsync();

        UsystemUmsatzResponseDetail? detail = await JsonSerializer.DeserializeAsync<UsystemUmsatzResponseDetail>(rstream, JsonSettings.Options);

        return detail;
    }
}
