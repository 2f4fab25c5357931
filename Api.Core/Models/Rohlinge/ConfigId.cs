namespace Api.Core.Models.Rohlinge;

public class ConfigId
{
}
