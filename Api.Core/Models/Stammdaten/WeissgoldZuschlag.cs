namespace Api.Core.Models.Stammdaten;

public class WeissgoldZuschlag
{
    public decimal Breite { get; set; }
    public decimal Zuschlag { get; set; }
}
