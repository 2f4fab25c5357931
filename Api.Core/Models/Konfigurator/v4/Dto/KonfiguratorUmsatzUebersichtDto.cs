namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// Configurator sales overview of a customer: its orders counted and summed.
/// </summary>
public class KonfiguratorUmsatzUebersichtDto
{
    public int KundeId { get; set; }
    public int Anzahl { get; set; }
    public decimal Umsatz { get; set; }
}
