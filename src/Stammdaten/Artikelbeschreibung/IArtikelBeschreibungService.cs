using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Artikelbeschreibung;

/// <summary>
/// Description catalogs by id.
/// </summary>
public interface IArtikelBeschreibungService
{
    Task<BeschreibungsKatalog> LoadBeschreibungByIdAsync(int bknr);
}
