/*
 * Declares article extra texts: load all, save one, save a list.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.ArtikelZusatz;

/// <summary>
/// Extra texts of articles.
/// </summary>
public interface IArtikelZusatzService
{
    Task<List<ArtikelZusatzText>> LoadAllArtikelZusatzAsync();
    /// <summary>
    /// Both saves return no value.
    /// </summary>
    Task SaveArtikelZusatzAsync(ArtikelZusatzText zusatzText);
    Task SaveArtikelZusatzListAsync(List<ArtikelZusatzText> zusatzTexte);
}
