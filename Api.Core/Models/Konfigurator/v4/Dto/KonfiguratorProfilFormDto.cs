namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A profile shape of a configurator customer.
/// </summary>
public class KonfiguratorProfilFormDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
