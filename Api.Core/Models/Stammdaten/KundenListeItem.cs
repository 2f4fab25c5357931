namespace Api.Core.Models.Stammdaten;

public class KundenListeItem
{
}
