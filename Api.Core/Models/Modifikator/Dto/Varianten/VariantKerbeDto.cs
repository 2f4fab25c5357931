namespace Api.Core.Models.Modifikator.Dto.Varianten;

public class VariantKerbeDto
{
}
