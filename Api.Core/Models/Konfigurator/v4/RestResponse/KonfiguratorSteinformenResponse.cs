namespace Api.Core.Models.Konfigurator.v4.RestResponse;

/// <summary>
/// A stone shape offered to a configurator customer.
/// </summary>
public class KonfiguratorSteinformenResponse
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
}
