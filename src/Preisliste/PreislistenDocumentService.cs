/*
 * Holds only a logger and writes one trace entry naming the class when it is constructed. It sends
 * no requests.
 */
using Microsoft.Extensions.Logging;

namespace Api.Gt.Client.Services.Preisliste;

public class PreislistenDocumentService : IPreislistenDocumentService
{
#pragma warning disable S1117
#pragma warning disable S1172
    private readonly ILogger _logger;
#pragma warning restore S1117
#pragma warning restore S1172

    public PreislistenDocumentService(
        ILogger<PreislistenDocumentService> logger)
    {
        _logger = logger;
        _logger.LogTrace("{ServiceName} created.", nameof(PreislistenDocumentService));
    }
}
