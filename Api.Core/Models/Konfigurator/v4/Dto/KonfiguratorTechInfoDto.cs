namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// Technical info of a configurator customer: a note for the workshop.
/// </summary>
public class KonfiguratorTechInfoDto
{
    public int KundeId { get; set; }
    public string Hinweis { get; set; } = "";
}
