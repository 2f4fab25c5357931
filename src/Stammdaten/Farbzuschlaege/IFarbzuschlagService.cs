/*
 * Declares colour surcharges by farbnr and width, per farbnr or all, and every white-gold
 * surcharge.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Farbzuschlaege;

/// <summary>
/// Colour surcharges, white gold included.
/// </summary>
public interface IFarbzuschlagService
{
    /// <summary>
    /// Width is a double here, while WeissgoldZuschlag holds decimal values.
    /// </summary>
    Task<FarbZuschlag> LoadFarbZuschlagAsync(int farbnr, double breite);
    Task<List<FarbZuschlag>> LoadFarbZuschlaegeAsync(int farbnr);
    Task<List<FarbZuschlag>> LoadFarbZuschlaegeAsync();
    Task<List<WeissgoldZuschlag>> LoadAllWeissgoldZuschlaegeAsync();
}
