/*
 * Declares async load, save and delete of metals; save returns a Metall, while delete reports
 * success only as a bool.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Metall;

/// <summary>
/// Metals of the master data.
/// </summary>
public interface IMetallService
{
    Task<List<Core.Models.Stammdaten.Metall>> LoadMetalleAsync();
    Task<Core.Models.Stammdaten.Metall> LoadMetallAsync(int id);
    Task<Core.Models.Stammdaten.Metall> SaveMetallAsync(Core.Models.Stammdaten.Metall data);
    Task<bool> DeleteMetallAsync(int id);
}
