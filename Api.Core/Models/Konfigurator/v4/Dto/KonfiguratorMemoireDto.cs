namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A note (Memoire) on a configurator customer.
/// </summary>
public class KonfiguratorMemoireDto
{
    public int Id { get; set; }
    public int KundeId { get; set; }
    public string Text { get; set; } = "";
}
