namespace Api.Core.Models.Stammdaten;

public class Artikelgruppe
{
}
