/*
 * Declares async sales queries of price-list systems for a customer number: the systems and names,
 * sales for one year, a date range or cumulated, and details by request.
 */
using Api.Core.Models.RestRequests.Preisliste;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Core.Models.Usysteme;

namespace Api.Gt.Client.Services.Usysteme;

/// <summary>
/// Sales of the price-list systems.
/// </summary>
public interface IUsystemUmsatzService
{
    Task<List<Usystem>?> LoadUsystemeFromKundeAsync(int kdnr);
    Task<List<string>?> LoadUsystemeAsync();
    Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeAsync(int kdnr, int year);
    /// <summary>
    /// Takes the same kind of range as the DateTime overload, passed as separate year, month and
    /// day numbers.
    /// </summary>
    Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeDateRangeAsync(int kdnr, int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay);
    Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeDateRangeAsync(int kdnr, DateTime startDate, DateTime endDate);
    Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeKumuliertAsync(int kdnr);
    /// <summary>
    /// Overload that adds a years count to the customer number; otherwise it returns the same list
    /// as the other overload.
    /// </summary>
    Task<List<UsystemUmsatzResponse>?> LoadUmsatzKundeKumuliertAsync(int kdnr, int years);
    Task<UsystemUmsatzResponseDetail?> LoadUmsatzKundeSystemAsync(UsystemUmsatzRequest usystemUmsatzRequest);
}
