namespace Api.Core.Models;

/// <summary>
/// Plain success answer of the consent routes.
/// </summary>
public class SuccessModel
{
    public bool Success { get; set; }
}
