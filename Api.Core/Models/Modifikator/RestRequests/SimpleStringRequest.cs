namespace Api.Core.Models.Modifikator.RestRequests;

/// <summary>
/// A request that carries one string, such as the profile group name to look for.
/// </summary>
public class SimpleStringRequest
{
    public string? Value { get; set; }
}
