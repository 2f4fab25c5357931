namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A surface (Oberflaeche) of a configurator customer.
/// </summary>
public class KonfiguratorOberflaecheDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Name { get; set; } = "";
}
