namespace Api.Core.Models.Modifikator.Dto;

public class OberflaechenConfigDto
{
}
