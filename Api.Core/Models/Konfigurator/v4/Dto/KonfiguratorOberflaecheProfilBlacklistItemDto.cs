namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A profile shape on which one surface is blocked; Id is what the remove call takes.
/// </summary>
public class KonfiguratorOberflaecheProfilBlacklistItemDto
{
    public int Id { get; set; }
    public int OberflaecheId { get; set; }
    public int ProfilformId { get; set; }
}
