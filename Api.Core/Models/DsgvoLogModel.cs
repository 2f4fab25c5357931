namespace Api.Core.Models;

/// <summary>
/// Consent of a customer to be logged.
/// </summary>
public class DsgvoLogModel
{
    public int Kdnr { get; set; }
}
