namespace Api.Core.Models.Konfigurator.v4.Dto;

/// <summary>
/// A profile of a profile shape; one profile of a shape is its default.
/// </summary>
public class KonfiguratorProfilDto
{
    public int Id { get; set; }
    public int ProfilformId { get; set; }
    public string Name { get; set; } = "";
    public bool IstStandard { get; set; }
}
