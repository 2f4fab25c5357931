namespace Api.Core.Models.Modifikator.Dto;

/// <summary>
/// A named group of profiles.
/// </summary>
public class ProfileGroupDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
}
