using Api.Core.Models.Ringprofil;

namespace Api.Core.Models.RestRequests.Ringprofil;

/// <summary>
/// A ring profile to draw, with the image settings.
/// </summary>
public class ProfilImageRequest
{
    public string Profil { get; set; } = "";
    public ProfilImageCreateSettings Settings { get; set; } = new();
}
