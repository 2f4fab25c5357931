/*
 * Declares a customer's starry skies and, below each sky, its stones and Perlierer entries, with
 * add, save and delete at both levels.
 */
using Api.Core.Models.Konfigurator.v4.Dto;
using Api.Core.Models.RestRequests.Konfigurator;

namespace Api.Gt.Client.Services.Konfigurator.Sternenhimmel;

/// <summary>
/// Starry skies of a customer, with their stones and pearl settings.
/// </summary>
public interface ISternenhimmelService
{
    Task<List<KonfiguratorSternenhimmelDto>> LoadSternenhimmelForKundeAsync(int kundeid);
    Task<bool> SaveSternenhimmelAsync(KonfiguratorSternenhimmelDto sternenhimmel);
    /// <summary>
    /// Sky creation takes a request and may return null.
    /// </summary>
    Task<KonfiguratorSternenhimmelDto?> CreateSternenhimmelAsync(KonfiguratorKundeSternenhimmelCreateRequest request);
    Task<bool> DeleteSternenhimmelAsync(int sternenhimmelId);
    /// <summary>
    /// Child entries are added under a sky id passed apart from the DTO, saved by the DTO alone,
    /// and deleted by their own id.
    /// </summary>
    Task<KonfiguratorSternenhimmelSteinDto?> AddSternenhimmelSteinAsync(KonfiguratorSternenhimmelSteinDto stein, int sternenhimmelId);
    Task<bool> SaveSternenhimmelSteinAsync(KonfiguratorSternenhimmelSteinDto stein);
    Task<bool> DeleteSternenhimmelSteinAsync(int steinId);
    Task<KonfiguratorSternenhimmelPerliererDto?> AddSternenhimmelPerliererAsync(KonfiguratorSternenhimmelPerliererDto perlierer, int sternenhimmelId);
    Task<bool> SaveSternenhimmelPerliererAsync(KonfiguratorSternenhimmelPerliererDto perlierer);
    Task<bool> DeleteSternenhimmelPerliererAsync(int perliererId);
}
