namespace Api.Core.Models.Preisliste;

public class Stein
{
}
