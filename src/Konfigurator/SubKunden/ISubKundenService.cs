/*
 * Declares the sub-customers of a main customer: list, save, delete and check.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.SubKunden;

/// <summary>
/// Sub-customers of a customer configuration.
/// </summary>
public interface ISubKundenService
{
    Task<List<KonfiguratorSubKundeDto>?> LoadSubKundenAsync(int mainKundenId);
    /// <summary>
    /// Save returns an int, with the main customer id passed separately.
    /// </summary>
    Task<int> SaveSubKundeAsync(KonfiguratorSubKundeDto request, int mainKundenId);
    Task<bool> DeleteSubKundeAsync(int subKundenId);
    Task<int> CheckSubKundeAsync(int subKundeId);
}
