namespace Api.Core.Models.RestResponse.Ringprofil;

/// <summary>
/// A drawn ring profile image.
/// </summary>
public class ProfilImageResponse
{
    public byte[] Image { get; set; } = [];
}
