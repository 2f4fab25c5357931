namespace Api.Core.Models.Preisliste;

/// <summary>
/// An alloy filter of the price lists.
/// </summary>
public class LegierungFilter
{
    public string Name { get; set; } = "";
}
