namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A metal excluded for one setting; Id is what the remove call takes.
/// </summary>
public class KonfiguratorFassungMetallBlacklistItemDto
{
    public int Id { get; set; }
    public int FassungId { get; set; }
    public int MetallId { get; set; }
}
