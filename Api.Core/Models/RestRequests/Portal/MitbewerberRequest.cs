namespace Api.Core.Models.RestRequests.Portal;

/// <summary>
/// Asks for the competitors of a customer.
/// </summary>
public class MitbewerberRequest
{
    public int Kdnr { get; set; }
}
