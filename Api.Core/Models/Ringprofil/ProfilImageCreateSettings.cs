namespace Api.Core.Models.Ringprofil;

public class ProfilImageCreateSettings
{
}
