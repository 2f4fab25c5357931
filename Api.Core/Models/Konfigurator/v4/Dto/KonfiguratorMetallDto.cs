namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A metal offered in a configurator customer's configuration.
/// </summary>
public class KonfiguratorMetallDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
