/*
 * Declares debtor reads by kdnr, all, by country, by Vertreter id and with geo data, plus the
 * debtor config.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Debitoren;

/// <summary>
/// Debtors and their config.
/// </summary>
public interface IDebitorenService
{
    Task<Debitor> LoadDebitorAsync(int kdnr);
    Task<List<Debitor>> LoadDebitorenAsync();
    Task<List<Debitor>> LoadDebitorenByCountryAsync(int countryId);
    Task<List<Debitor>> LoadDebitorenByVertreterAsync(int verId);
    Task<List<DebitorGeo>> LoadDebitorenWithGeoAsync();
    /// <summary>
    /// These are the same config calls as in IDebitorenConfigService. The type is qualified because
    /// the sibling namespace DebitorConfig is found before it.
    /// </summary>
    Task<Core.Models.Stammdaten.DebitorConfig> LoadDebitorConfigAsync(int kdnr);
    Task<Core.Models.Stammdaten.DebitorConfig> SaveDebitorConfigAsync(Core.Models.Stammdaten.DebitorConfig config);
}
