namespace Api.Core.Models.Portal;

/// <summary>
/// The web contact of a customer.
/// </summary>
public class WebContactItem
{
    public int Kdnr { get; set; }
    public string Email { get; set; } = "";
}
