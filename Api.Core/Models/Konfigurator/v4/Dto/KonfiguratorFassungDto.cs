namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A setting (Fassung) of a configurator customer.
/// </summary>
public class KonfiguratorFassungDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
