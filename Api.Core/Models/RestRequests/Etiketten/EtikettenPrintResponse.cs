namespace Api.Core.Models.RestRequests.Etiketten;

/// <summary>
/// The printed labels as a document.
/// </summary>
public class EtikettenPrintResponse
{
    public byte[] Pdf { get; set; } = [];
}
