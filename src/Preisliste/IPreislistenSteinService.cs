using Api.Core.Models.Preisliste;

namespace Api.Gt.Client.Services.Preisliste;

/// <summary>
/// Stones and stone types of the price lists.
/// </summary>
public interface IPreislistenSteinService
{
    Task<List<Stein>> LoadAllStonesAsync();
    Task<List<Stein>> LoadStonesByTypeAsync(int type);
    Task<Stein> SaveStoneAsync(Stein stone);
    Task<bool> DeleteStoneAsync(int type, double carat);
    Task<List<SteinTyp>> LoadAllStoneTypesAsync();
}
