/*
 * Declares customer lists per kdnr and their items: create, add item, delete list, read and remove
 * item.
 */
using Api.Core.Models.RestRequests;
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.DebitorenListen;

/// <summary>
/// Customer lists and their items.
/// </summary>
public interface IDebitorenListenService
{
    Task<KundenListe> CreateKundenListeAsync(CreateListItemRestRequest request);
    Task<KundenListeItem> AddListItemToListAsync(KundenListeItem request);
    Task<bool> DeleteListAsync(int listid);
    Task<List<KundenListe>> GetKundenListsAsync(int kdnr);
    Task<List<KundenListeItem>> GetKundenListItemsAsync(int listId);
    /// <summary>
    /// Removes one item by its own id, not by the list id.
    /// </summary>
    Task<bool> RemoveItemFromListAsync(int id);
}
