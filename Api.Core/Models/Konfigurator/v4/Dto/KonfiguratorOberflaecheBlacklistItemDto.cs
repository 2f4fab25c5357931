namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A surface type excluded for one setting.
/// </summary>
public class KonfiguratorOberflaecheBlacklistItemDto
{
    public int Id { get; set; }
    public int FassungId { get; set; }
    public int Typ { get; set; }
}
