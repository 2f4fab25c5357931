namespace Api.Core.Models.Portal;

/// <summary>
/// A competitor of a mandant.
/// </summary>
public class Mitbewerber
{
    public int Mand { get; set; }
    public string Name { get; set; } = "";
}
