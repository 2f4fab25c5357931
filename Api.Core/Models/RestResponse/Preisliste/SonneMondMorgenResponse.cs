namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// A sun-moon-morning filter of the price lists.
/// </summary>
public class SonneMondMorgenResponse
{
    public string Name { get; set; } = "";
}
