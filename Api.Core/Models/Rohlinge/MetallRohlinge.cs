namespace Api.Core.Models.Rohlinge;

public class MetallRohlinge
{
}
