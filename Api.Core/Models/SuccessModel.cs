namespace Api.Core.Models;

public class SuccessModel
{
}
