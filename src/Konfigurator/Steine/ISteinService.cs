/*
 * Declares stone shapes by id and a customer's stones: load by request, save, delete and add.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.Konfigurator.v4.RestRequests;
using Api.Core.Models.Konfigurator.v4.RestResponse;

namespace Api.Gt.Client.Services.Konfigurator.Steine;

/// <summary>
/// Stones and stone shapes of a customer configuration.
/// </summary>
public interface ISteinService
{
    Task<List<KonfiguratorSteinformenResponse>?> LoadSteinformenAsync(int id);
    /// <summary>
    /// Returns a nullable list; the selection criteria come inside LoadSteinRequest.
    /// </summary>
    Task<List<KonfiguratorSteinDto>?> LoadSteineFromKundeTypAsync(LoadSteinRequest request);
    Task<bool> SaveSteinForKundeAsync(KonfiguratorSteinDto request);
    Task<bool> DeleteSTeinAsync(int steinId);
    /// <summary>
    /// Returns a nullable result; the customer id is passed apart from the DTO.
    /// </summary>
    Task<KonfiguratorSteinDto?> AddSteinToKundeAsync(KonfiguratorSteinDto stein, int kundeId);
}
