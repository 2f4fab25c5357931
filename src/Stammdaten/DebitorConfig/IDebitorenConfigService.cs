/*
 * Declares loading a debtor config by kdnr and saving it.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.DebitorConfig;

/// <summary>
/// Config of a debtor.
/// </summary>
public interface IDebitorenConfigService
{
    /// <summary>
    /// Fully qualified because the enclosing DebitorConfig namespace would hide the type.
    /// </summary>
    Task<Core.Models.Stammdaten.DebitorConfig> LoadDebitorConfigAsync(int kdnr);
    Task<Core.Models.Stammdaten.DebitorConfig> SaveDebitorConfigAsync(Core.Models.Stammdaten.DebitorConfig config);
}
