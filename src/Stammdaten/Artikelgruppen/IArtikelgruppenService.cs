/*
 * Declares one call that lists all article groups.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Artikelgruppen;

/// <summary>
/// Article groups.
/// </summary>
public interface IArtikelgruppenService
{
    Task<List<Artikelgruppe>> LoadArtikelgruppenAsync();
}
