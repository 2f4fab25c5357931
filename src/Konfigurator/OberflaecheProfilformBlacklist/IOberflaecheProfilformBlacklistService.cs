/*
 * Declares calls that exclude profile shapes for a surface.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.OberflaecheProfilformBlacklist;

/// <summary>
/// Surfaces excluded for a profile shape.
/// </summary>
public interface IOberflaecheProfilformBlacklistService
{
    /// <summary>
    /// Keyed by the surface id given as its only argument.
    /// </summary>
    Task<List<KonfiguratorOberflaecheProfilBlacklistItemDto>> LoadOberflaecheProfilformBlacklistForKundeAsync(int oberflaecheId);
    Task<int> AddOberflaecheProfilformBlacklistItemsAsync(int oberflaecheId, int profilformId);
    /// <summary>
    /// Removal goes by a blacklist id, not by the surface and shape pair.
    /// </summary>
    Task<bool> RemoveOberflaecheProfilformBlacklistItemAsync(int blacklistId);
}
