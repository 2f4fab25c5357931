namespace Api.Core.Models.Usysteme;

public class Usystem
{
}
