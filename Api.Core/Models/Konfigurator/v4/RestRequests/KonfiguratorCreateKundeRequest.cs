namespace Api.Core.Models.Konfigurator.v4.RestRequests;

/// <summary>
/// Request to create a configurator customer under a customer number not yet taken.
/// </summary>
public class KonfiguratorCreateKundeRequest
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
