namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A configurator customer, addressed by its customer number.
/// </summary>
public class KonfiguratorKundeDto
{
    public int Kdnr { get; set; }
    public string Name { get; set; } = "";
}
