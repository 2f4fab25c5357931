namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A notch (Kerbe) of a configurator customer.
/// </summary>
public class KonfiguratorKerbeDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
