using Api.Core.Models;
using Api.Gt.Client.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Api.Gt.Client.Tests;

[Collection("stub")]
public class BasisTests(StubFixture stub)
{
    [Fact]
    public async Task A1_RequestsCarryTheClientCredentialsToken()
    {
        Assert.NotNull(await stub.Get<IDsgvoService>().CheckDsgvoAsync(stub.NewKey()));

        // This client sends no Authorization header, so the server's check on /api paths answers
        // 401 before any route runs.
        using var plain = new HttpClient { BaseAddress = new Uri(stub.Url) };
        var response = await plain.GetAsync("/api/v1/dsgvo/check/1");
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, response.StatusCode);

        var wrongSecret = stub.BuildServices("wrong").GetRequiredService<IDsgvoService>();
        await Assert.ThrowsAnyAsync<Exception>(() => wrongSecret.CheckDsgvoAsync(1));
    }

    [Fact]
    public async Task D1_LogsAndChecksConsent()
    {
        var dsgvo = stub.Get<IDsgvoService>();
        int first = stub.NewKey(), second = stub.NewKey();

        Assert.True((await dsgvo.LogDsgvoAsync(new DsgvoLogModel { Kdnr = first })).Success);
        Assert.True((await dsgvo.LogDsgvoAsync(new DsgvoLogModel { Kdnr = second })).Success);
        Assert.True((await dsgvo.CheckDsgvoAsync(first)).Success);
        Assert.True((await dsgvo.CheckDsgvoAsync(second)).Success);
        Assert.False((await dsgvo.CheckDsgvoAsync(stub.NewKey())).Success);
    }
}
