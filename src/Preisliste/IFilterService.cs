/*
 * Declares price-list filter reads, a search, saving one article filter, and deleting a filter by
 * id.
 */
using Api.Core.Models.Preisliste;
using Api.Core.Models.RestResponse.Preisliste;

namespace Api.Gt.Client.Services.Preisliste;

/// <summary>
/// Article, alloy and engraving filters of the price lists.
/// </summary>
public interface IFilterService
{
    Task<List<ArtikelFilter>> GetArtikelFilterAsync();
    Task<List<LegierungFilter>> GetLegierungFilterAsync();
    Task<List<Gravurfilter>> GetGravurFilterAsync();
    Task<List<SonneMondMorgenResponse>> GetSonneMondMorgenAsync();
    /// <summary>
    /// Search returns ArtikelFilterExtended items, not plain ArtikelFilter.
    /// </summary>
    Task<List<ArtikelFilterExtended>> SearchForFilterAsync(string searchValue);
    /// <summary>
    /// Save returns an ArtikelFilter, not a flag.
    /// </summary>
    Task<ArtikelFilter> SaveArtikelFilterAsync(ArtikelFilter artikelFilter);
    Task<bool> DeleteFilterAsync(int id);
}
