/*
 * Declares async lookups of countries: the whole list, or one country by its number.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Laender;

/// <summary>
/// Countries.
/// </summary>
public interface ILaenderService
{
    Task<List<Land>> LoadLaenderAsync();
    Task<Land> LoadLandAsync(int landnr);
}
