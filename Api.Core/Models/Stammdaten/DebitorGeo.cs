namespace Api.Core.Models.Stammdaten;

/// <summary>
/// A debtor with its geo position.
/// </summary>
public class DebitorGeo
{
    public int Kdnr { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
