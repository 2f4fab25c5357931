/*
 * Holds a nullable service URL and app name as plain settings.
 */
namespace Api.Gt.Client.Settings;

public class ServiceSettings
{
    public string? ServiceUrl {get; set;}
    public string? AppName {get; set;}
}
