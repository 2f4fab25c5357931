namespace Api.Core.Models.Konfigurator.v4.RestRequests;

/// <summary>
/// Creates a profile in a profile shape.
/// </summary>
public class KonfiguratorCreateProfilRequest
{
    public int ProfilformId { get; set; }
    public string Name { get; set; } = "";
}
