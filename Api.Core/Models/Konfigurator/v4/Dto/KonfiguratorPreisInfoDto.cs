namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// Price info of a configurator customer: the markup on its prices.
/// </summary>
public class KonfiguratorPreisInfoDto
{
    public int KundeId { get; set; }
    public decimal Aufschlag { get; set; }
}
