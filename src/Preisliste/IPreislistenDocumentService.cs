namespace Api.Gt.Client.Services.Preisliste;

/// <summary>
/// Price-list documents; declares no calls.
/// </summary>
public interface IPreislistenDocumentService
{
}
