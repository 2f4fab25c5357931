namespace Api.Core.Models.Konfigurator.v4.RestResponse;

/// <summary>
/// A configurator customer as listed by the load-all call.
/// </summary>
public class KonfiguratorKundeResponse
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
