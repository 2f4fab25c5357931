namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A sub-customer of a main configurator customer.
/// </summary>
public class KonfiguratorSubKundeDto
{
    public int Id { get; set; }
    public int MainKundenId { get; set; }
    public string Name { get; set; } = "";
}
