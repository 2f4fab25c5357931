namespace Api.Core.Models;

public class DsgvoLogModel
{
}
