namespace Api.Core.Models.RestRequests;

/// <summary>
/// The photo card of one system, as a document or an image.
/// </summary>
public class UsystemPreislistenDocumentRequest
{
    public string Usystem { get; set; } = "";
}
