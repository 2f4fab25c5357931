/*
 * Plain holder of the token endpoint, client id and secret, and scopes, all nullable.
 */
namespace Api.Gt.Client.Settings;

public class AuthSettings
{
    public string? TokenEndpoint {get; set;}
    public string? ClientId {get; set;}
    public string? ClientSecret {get; set;}
    public string? Scopes {get; set;}
}
