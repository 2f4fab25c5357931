/*
 * Declares async load of all price-list systems, one system or all names, plus save and delete by
 * name.
 */
using Api.Core.Models.RestResponse;
using Api.Core.Models.Usysteme;

namespace Api.Gt.Client.Services.Usysteme;

/// <summary>
/// Price-list systems.
/// </summary>
public interface IUsystemService
{
    Task<List<Usystem>?> LoadUsystemeAsync();
    Task<Usystem?> LoadUsystemAsync(string name);
    Task<List<UsystemNameResponse>?> LoadUsystemNames();
    /// <summary>
    /// Save returns a nullable Usystem, while delete reports only a bool.
    /// </summary>
    Task<Usystem?> SaveUsystemAsync(Usystem usystem);
    Task<bool> DeleteUsystemAsync(string name);
}
