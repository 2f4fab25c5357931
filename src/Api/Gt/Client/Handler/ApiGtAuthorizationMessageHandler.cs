/*
 * Attaches a bearer access token to every request that passes through this delegating handler.
 * Each SendAsync asks the client-credentials token manager for a token of the client registered as
 * "ApiGt". It writes that token into the Authorization header and then forwards the request to the
 * inner handler.
 */
using System.Net.Http.Headers;
using Duende.AccessTokenManagement;

namespace Api.Gt.Client.Handler;

public class ApiGtAuthorizationMessageHandler : DelegatingHandler
{
    private readonly ILogger<ApiGtAuthorizationMessageHandler> _logger;
    private readonly IClientCredentialsTokenManager _tokenManager;

    public ApiGtAuthorizationMessageHandler(ILogger<ApiGtAuthorizationMessageHandler> logger, IClientCredentialsTokenManager tokenManager)
    {
        _logger = logger;
        _tokenManager = tokenManager;
        _logger.LogTrace("ApiGtAuthorizationMessageHandler created.");
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        _logger.LogTrace("add bearer authentication");
        TokenResult<ClientCredentialsToken> token = await _tokenManager.GetAccessTokenAsync(ClientCredentialsClientName.Parse("ApiGt"), new  TokenRequestParameters(), CancellationToken.None);

        // Any Authorization header already on the request is replaced. The header is set before
        // base.SendAsync so the inner handlers and the server see it.
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer",  token.Token.AccessToken);
       
        return await base.SendAsync(request, cancellationToken);
    }
}
