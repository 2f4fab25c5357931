namespace Api.Core.Models.RestRequests.Ringprofil;

public class ProfilImageRequest
{
}
