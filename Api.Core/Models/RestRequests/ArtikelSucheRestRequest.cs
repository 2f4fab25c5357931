namespace Api.Core.Models.RestRequests;

/// <summary>
/// Searches articles by a part of their number or name.
/// </summary>
public class ArtikelSucheRestRequest
{
    public string Suchbegriff { get; set; } = "";
}
