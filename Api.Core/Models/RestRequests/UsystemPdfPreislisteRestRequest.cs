namespace Api.Core.Models.RestRequests;

/// <summary>
/// The price list of one system as a document.
/// </summary>
public class UsystemPdfPreislisteRestRequest
{
    public string Usystem { get; set; } = "";
}
