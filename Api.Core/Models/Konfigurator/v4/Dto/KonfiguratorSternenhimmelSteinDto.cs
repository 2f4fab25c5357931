namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A stone of a starry sky and how many of it are set.
/// </summary>
public class KonfiguratorSternenhimmelSteinDto
{
    public int Id { get; set; }
    public int SternenhimmelId { get; set; }
    public int Anzahl { get; set; }
}
