namespace Api.Core.Models.Stammdaten;

/// <summary>
/// The config of a debtor: the currency it is billed in.
/// </summary>
public class DebitorConfig
{
    public int Kdnr { get; set; }
    public int Waenr { get; set; }
}
