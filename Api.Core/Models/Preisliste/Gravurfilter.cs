namespace Api.Core.Models.Preisliste;

/// <summary>
/// An engraving filter of the price lists.
/// </summary>
public class Gravurfilter
{
    public string Name { get; set; } = "";
}
