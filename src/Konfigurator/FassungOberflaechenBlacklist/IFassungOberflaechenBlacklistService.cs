/*
 * Contract for listing a Fassung's Oberflaechen blacklist and for adding or removing an entry
 * keyed by fassungId and typ, with a bool result for each edit.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.FassungOberflaechenBlacklist;

public interface IFassungOberflaechenBlacklistService
{
    Task<List<KonfiguratorOberflaecheBlacklistItemDto>> LoadBlacklistOberflaechenItemsAsync(int fassungId);
    Task<bool> AddOberflaechenToBlacklistAsync(int fassungId, int typ);
    Task<bool> RemoveOberflaecheFromBlacklistAsync(int fassungId, int typ);
}
