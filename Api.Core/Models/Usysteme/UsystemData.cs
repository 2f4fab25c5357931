namespace Api.Core.Models.Usysteme;

/// <summary>
/// An entry of a system's data list.
/// </summary>
public class UsystemData
{
    public string UsystemName { get; set; } = "";
    public string Wert { get; set; } = "";
}
