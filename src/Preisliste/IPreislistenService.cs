using Api.Core.Models.Preisliste;

namespace Api.Gt.Client.Services.Preisliste;

/// <summary>
/// Price-list config and photo cards.
/// </summary>
public interface IPreislistenService
{
    Task<List<Photokarte>> GetAvailablePhotokartenAsync();
    Task<ConfigPreisliste> GetPreislisteConfigAsync();
    Task<bool> SavePreislisteConfigAsync(ConfigPreisliste request);
}
