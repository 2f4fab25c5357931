namespace Api.Core.Models.Konfigurator.v4.RestRequests;

/// <summary>
/// Request to save a configurator customer, found by its customer number.
/// </summary>
public class KonfiguratorKundeSaveRequest
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
