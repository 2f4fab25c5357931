namespace Api.Core.Models.Konfigurator.v4.Dto;

public class KonfiguratorFassungDto
{
}
