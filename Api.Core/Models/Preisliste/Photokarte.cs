namespace Api.Core.Models.Preisliste;

/// <summary>
/// A photo card available for the price lists.
/// </summary>
public class Photokarte
{
    public string Name { get; set; } = "";
}
