using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Farben;

/// <summary>
/// Metal colours.
/// </summary>
public interface IFarbenService
{
    Task<List<MetallFarbe>> LoadAllFarbenAsync();
}
