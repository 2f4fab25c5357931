namespace Api.Core.Models.Preisliste;

/// <summary>
/// The configuration of the price lists.
/// </summary>
public class ConfigPreisliste
{
    public string Titel { get; set; } = "";
}
