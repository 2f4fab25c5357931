/*
 * Declares one call that lists all fineness grades.
 */
using Api.Core.Models.Stammdaten;

namespace Api.Gt.Client.Services.Stammdaten.Feingehalt;

/// <summary>
/// Fineness grades.
/// </summary>
public interface IFeingehaltService
{
    /// <summary>
    /// Qualified because the enclosing Feingehalt namespace hides the type.
    /// </summary>
    Task<List<Core.Models.Stammdaten.Feingehalt>> LoadAllFeingehalteAsync();
}
