namespace Api.Core.Models.RestRequests;

/// <summary>
/// Photo cards of several systems in one document.
/// </summary>
public class MultiPhotokartenRequest
{
    public List<string> Usysteme { get; set; } = [];
}
