namespace Api.Core.Models.Modifikator.Dto;

/// <summary>
/// A surface configuration of the modifier.
/// </summary>
public class OberflaechenConfigDto
{
    public int Id { get; set; }
    public string? Bezeichnung { get; set; }
}
