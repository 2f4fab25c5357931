namespace Api.Core.Models.Stammdaten;

public class FarbZuschlag
{
    public decimal Breite { get; set; }
    public decimal Zuschlag { get; set; }
}
