namespace Api.Core.Models.Konfigurator.v4.RestRequests;

/// <summary>
/// Creates a profile shape for a configurator customer.
/// </summary>
public class KonfiguratorCreateProfilformRequest
{
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
