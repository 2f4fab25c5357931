namespace Api.Core.Models.RestResponse;

/// <summary>
/// Photo cards as a document.
/// </summary>
public class PhotokartenPdfResponse
{
    public byte[] Pdf { get; set; } = [];
}
