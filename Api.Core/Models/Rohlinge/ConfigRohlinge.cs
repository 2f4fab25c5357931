namespace Api.Core.Models.Rohlinge;

/// <summary>
/// The blank config of a customer (Kdnr 0: the general one).
/// </summary>
public class ConfigRohlinge
{
    public int Id { get; set; }
    public int Kdnr { get; set; }
    public double Rabatt { get; set; }
}
