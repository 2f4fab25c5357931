/*
 * Declares async loads of sales representatives, all or one by number; either result may be null.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Vertreter;

/// <summary>
/// Sales representatives.
/// </summary>
public interface IVertreterService
{
    Task<List<Core.Models.Stammdaten.Vertreter>?> LoadVertreterAsync();
    Task<Core.Models.Stammdaten.Vertreter?> LoadVertreterAsync(int vernr);
}
