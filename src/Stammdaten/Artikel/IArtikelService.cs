/*
 * Declares article reads of the master data: all, by group, a JSON file, by request, search, CNC
 * articles and article numbers.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Artikel;

/// <summary>
/// Articles of the master data.
/// </summary>
public interface IArtikelService
{
    Task<List<ArtikelBase>> LoadAllArtikelAsync();
    Task<List<ArtikelBase>> LoadArtikelByArtikelgruppeAsync(int agr);
    Task<JsonFileRestResponse> LoadAllByJsonFileAsync();
    /// <summary>
    /// The id comes inside an ArtikelRestRequest.
    /// </summary>
    Task<ArtikelBase> LoadArtikelByIdAsync(ArtikelRestRequest request);
    Task<List<ArtikelBase>> SearchArtikelAsync(ArtikelSucheRestRequest request);
    Task<List<CncArtikel>> LoadAllCncArtikelAsync();
    /// <summary>
    /// Looks up a CNC article by its article number string.
    /// </summary>
    Task<CncArtikel> LoadCncArtikelAsync(string artikelnummer);
    Task<List<ArtikelnummerResponse>> LoadAllArtikelnummernAsync();
}
