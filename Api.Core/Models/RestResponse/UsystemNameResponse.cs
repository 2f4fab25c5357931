namespace Api.Core.Models.RestResponse;

/// <summary>
/// The name of a system.
/// </summary>
public class UsystemNameResponse
{
    public string Name { get; set; } = "";
}
