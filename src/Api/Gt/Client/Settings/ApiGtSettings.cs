/*
 * Holds the optional auth and service settings sections; either may be null.
 */
namespace Api.Gt.Client.Settings;

public class ApiGtSettings
{
    public AuthSettings? AuthSettings {get; set;}
    public ServiceSettings? ServiceSettings {get; set;}
}
