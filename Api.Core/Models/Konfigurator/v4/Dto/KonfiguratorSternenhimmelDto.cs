namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A starry sky of a configurator customer, with its stones and pearl settings.
/// </summary>
public class KonfiguratorSternenhimmelDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
    public List<KonfiguratorSternenhimmelSteinDto> Steine { get; set; } = new();
    public List<KonfiguratorSternenhimmelPerliererDto> Perlierer { get; set; } = new();
}
