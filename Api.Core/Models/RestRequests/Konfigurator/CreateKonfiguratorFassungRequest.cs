namespace Api.Core.Models.RestRequests.Konfigurator;

/// <summary>
/// Request to add a setting to the configurator customer it names.
/// </summary>
public class CreateKonfiguratorFassungRequest
{
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
