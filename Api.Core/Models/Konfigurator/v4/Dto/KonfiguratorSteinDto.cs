namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A stone of a configurator customer, of one stone type, with its price.
/// </summary>
public class KonfiguratorSteinDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Typ { get; set; } = "";
    public decimal Preis { get; set; }
}
