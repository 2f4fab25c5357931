namespace Api.Core.Models.Modifikator.Dto;

/// <summary>
/// A profile in a profile group.
/// </summary>
public class ProfileGroupItemDto
{
    public int Id { get; set; }
    public int ProfileGroupId { get; set; }
    public int ProfilId { get; set; }
}
