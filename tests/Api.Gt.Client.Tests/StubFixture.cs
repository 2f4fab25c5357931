using Api.Gt.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Api.Gt.Client.Tests;

/// <summary>
/// Starts stubs/ApiGtServer in-process on a free 127.0.0.1 port and registers the library against
/// it through AddApiGtClient, as a user of the library would.
/// </summary>
public sealed class StubFixture : IAsyncLifetime
{
    private WebApplication _server = null!;
    private int _nextKey = 100000;

    public string Url { get; private set; } = "";
    public IServiceProvider Services { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        _server = ApiGtServer.Server.Build(["--urls=http://127.0.0.1:0"]);
        await _server.StartAsync();
        Url = _server.Urls.First();
        Services = BuildServices();
    }

    /// <summary>
    /// A service provider built by AddApiGtClient, with the stub's own client id and secret unless
    /// a test names another secret.
    /// </summary>
    public IServiceProvider BuildServices(string? secret = null) =>
        new ServiceCollection().AddLogging().AddApiGtClient(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ApiGtSettings:AuthSettings:TokenEndpoint"] = Url + "/connect/token",
            ["ApiGtSettings:AuthSettings:ClientId"] = _server.Configuration["Auth:ClientId"],
            ["ApiGtSettings:AuthSettings:ClientSecret"] = secret ?? _server.Configuration["Auth:ClientSecret"],
            ["ApiGtSettings:AuthSettings:Scopes"] = "api",
            ["ApiGtSettings:ServiceSettings:ServiceUrl"] = Url,
        }).Build()).BuildServiceProvider();

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>
    /// A customer number, id or name part that no other test uses.
    /// </summary>
    public int NewKey() => Interlocked.Increment(ref _nextKey);

    public async Task DisposeAsync() => await _server.DisposeAsync();
}

[CollectionDefinition("stub")]
public class StubCollection : ICollectionFixture<StubFixture>;
