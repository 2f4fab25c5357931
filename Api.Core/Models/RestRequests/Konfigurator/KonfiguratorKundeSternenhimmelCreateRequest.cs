namespace Api.Core.Models.RestRequests.Konfigurator;

/// <summary>
/// Creates a starry sky for a configurator customer.
/// </summary>
public class KonfiguratorKundeSternenhimmelCreateRequest
{
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
