namespace Api.Core.Models.RestRequests;

/// <summary>
/// Asks for the prices of a pair of rings on one basis.
/// </summary>
public class PaarpreisRestRequest
{
    public int BasisId { get; set; }
    public string ArtikelnummerDame { get; set; } = "";
    public string ArtikelnummerHerr { get; set; } = "";
}
