/*
 * Contract for a customer's Kerben: list by customer, load one by id (null allowed), add one to a
 * customer, save a changed one, and delete by customer and Kerbe id.
 */
using Api.Core.Models.Konfigurator.v4.Dto;

namespace Api.Gt.Client.Services.Konfigurator.Kerben;

public interface IKerbenService
{
    Task<List<KonfiguratorKerbeDto>> LoadKerbenForKundeAsync(int kundeId);
    Task<KonfiguratorKerbeDto?> LoadKerbeAsync(int kerbeId);
    Task<KonfiguratorKerbeDto> AddKerbeToKundeAsync(KonfiguratorKerbeDto kerbe, int kundeid);
    Task<bool> SaveKerbeAsync(KonfiguratorKerbeDto kerbe);
    Task<bool> DeleteKerbeAsync(int kundeid, int kerbeId);
}
