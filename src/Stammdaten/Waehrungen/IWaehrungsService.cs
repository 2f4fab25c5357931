/*
 * Declares async loads of currencies, all or one by number; either may be null.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Waehrungen;

/// <summary>
/// Currencies.
/// </summary>
public interface IWaehrungsService
{
    Task<List<Waehrung>?> LoadWaehrungenAsync();
    Task<Waehrung?> LoadWaehrungAsync(int waenr);
}
