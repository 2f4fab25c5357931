/*
 * Contract for a Fassung's Metall blacklist: list by fassungId, add a fassungId and metallId pair
 * returning an int, and remove by a single id.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.FassungenMetallBlacklist;

public interface IFassungenMetallBlacklistService
{
    Task<List<KonfiguratorFassungMetallBlacklistItemDto>> LoadFassungMetallBlacklistItemsAsync(int fassungId);
    Task<int> AddFassungMetallBlacklistItemsAsync(int fassungId, int metallId);
    Task<bool> RemoveFassungMetallBlacklistItemsAsync(int id);
}
