namespace Api.Core.Models.Ringprofil;

/// <summary>
/// Size (px) of the profile images to draw.
/// </summary>
public class ProfilImageCreateSettings
{
    public int Breite { get; set; }
    public int Hoehe { get; set; }
}
