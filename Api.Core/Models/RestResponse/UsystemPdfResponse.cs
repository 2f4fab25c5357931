namespace Api.Core.Models.RestResponse;

/// <summary>
/// Price lists of systems as a document.
/// </summary>
public class UsystemPdfResponse
{
    public byte[] Pdf { get; set; } = [];
}
