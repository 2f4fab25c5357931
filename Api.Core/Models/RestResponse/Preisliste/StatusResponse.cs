namespace Api.Core.Models.RestResponse.Preisliste;

/// <summary>
/// Outcome of a save, with the reason when it failed.
/// </summary>
public class StatusResponse
{
    public bool Success { get; set; }
    public string Message { get; set; } = "";
}
