namespace Api.Core.Models.RestRequests;

/// <summary>
/// Asks for the prices of some articles on one basis.
/// </summary>
public class ArtikelPreisRestRequest
{
    public int BasisId { get; set; }
    public List<string> Artikelnummern { get; set; } = [];
}
