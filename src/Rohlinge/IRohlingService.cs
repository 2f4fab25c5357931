/*
 * Declares the blank calls: weight calculation from a request, global and per-customer configs,
 * metals and the metal base, stones and stone types, the notice, orders, and a sales overview.
 */
using Api.Core.Models.Preisliste;
using Api.Core.Models.RestRequests.Rohlinge;
using Api.Core.Models.RestResponse;
using Api.Core.Models.RestResponse.Preisliste;
using Api.Core.Models.Rohlinge;

namespace Api.Gt.Client.Services.Rohlinge;

/// <summary>
/// Blank calculation, configs, metals, stones, notice and orders.
/// </summary>
public interface IRohlingService
{
    Task<CalculationResultGewicht> CalculateRohlingAsync(RohlingCalculationRequest request);
    Task<ConfigRohlinge> LoadRohlingConfigAsync();
    /// <summary>
    /// Loads the config for one customer by kdnr, alongside the load without a customer.
    /// </summary>
    Task<ConfigRohlinge> LoadRohlingConfigForKundeAsync(int kdnr);
    Task<List<ConfigId>> LoadIdsAsync();
    Task<ConfigRohlinge> SaveRohlingConfigAsync(ConfigRohlinge cfg);
    /// <summary>
    /// Creating and deleting a customer config return no value; only completion or a faulted task
    /// reaches the caller.
    /// </summary>
    Task CreateConfigAsync(CreateRohlingKundeRequest request);
    Task DeleteConfigAsync(int kdnr);
    Task<List<MetallRohlinge>> LoadMetalleAsync();
    Task<MetallRohlinge> LoadMetallAsync(int id);
    Task<bool> SaveMetallAsync(MetallRohlinge metall);
    Task<MetallBasis> LoadMetallBasisAsync();
    Task<bool> SaveMetallBasisAsync(MetallBasis basis);
    Task<List<SteinPreis>> LoadSteineAsync();
    Task<SteinPreis> LoadSteinAsync(int id);
    Task<List<SteinPreis>> LoadSteineByTypeAsync(int type);
    Task<List<SteinTyp>> LoadSteinTypenAsync();
    Task<SteinPreis> SaveSteinAsync(SteinPreis stein);
    Task<Meldung> LoadMeldungAsync();
    Task<StatusResponse> SaveMeldungAsync(Meldung meldung);
    /// <summary>
    /// CreateOrderAsync yields a RohlingOrder, the type that SetOrderAsync takes.
    /// </summary>
    Task<RohlingOrder> CreateOrderAsync();
    Task<OrderResponse> SetOrderAsync(RohlingOrder order);
    Task<RohlingUmsatzUebersichtDto> LoadRohlingUmsatzUebersichtAsync(int kdnr);
}
