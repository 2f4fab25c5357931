namespace Api.Core.Models.RestResponse.Ringprofil;

public class ProfilImageResponse
{
}
