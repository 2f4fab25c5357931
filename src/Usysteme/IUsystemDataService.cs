using Api.Core.Models.Usysteme;

namespace Api.Gt.Client.Services.Usysteme;

/// <summary>
/// Data lists of the price-list systems.
/// </summary>
public interface IUsystemDataService
{
    Task<List<UsystemData>?> LoadAllAsync(string name);
}
