namespace Api.Core.Models.RestRequests;

/// <summary>
/// Price lists of several systems in one document.
/// </summary>
public class MultiUsystemPdfRequest
{
    public List<string> Usysteme { get; set; } = [];
}
