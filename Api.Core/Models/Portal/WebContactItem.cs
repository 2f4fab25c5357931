namespace Api.Core.Models.Portal;

public class WebContactItem
{
}
