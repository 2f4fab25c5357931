using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Kundenumsatz;

/// <summary>
/// Customer sales; a failed Result gives null.
/// </summary>
public interface IKundenUmsatzService
{
    Task<Core.Models.Stammdaten.KundenUmsatz?> LoadUmsatzAsync(int kdnr);
    Task<List<Core.Models.Stammdaten.KundenUmsatz>?> LoadAllAsync();
}
