/*
 * Declares async price queries: all prices of one price basis, filtered price lists built from
 * request objects, and the basis ids.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.RestResponse;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Preise;

/// <summary>
/// Prices and price bases.
/// </summary>
public interface IPreisService
{
    Task<List<ArtikelPreisItem>> LoadAllPreiseAsync(int basisid);
    /// <summary>
    /// Loads all prices of a basis like LoadAllPreiseAsync, but returns them wrapped in a
    /// JsonFileRestResponse instead of a list.
    /// </summary>
    Task<JsonFileRestResponse> LoadAllPreiseByFileAsync(int basisd);
    Task<List<ArtikelPreisItem>> LoadPreiseAsync(ArtikelPreisRestRequest request);
    Task<List<ArtikelPreisItem>> LoadArtikelPreisinfoAsync(ArtikelPreisInfoRestRequest request);
    Task<List<ArtikelPreisItem>> LoadPaarpreiseAsync(PaarpreisRestRequest request);
    Task<int> LoadCurrentBasisAsync();
    Task<List<int>> LoadAllBasisAsync();
}
