// Part of stubs/ApiGtServer, the in-memory stand-in of the back end. The token endpoint here is a
// plain sign-in stand-in: it issues a random token to the client id and secret of appsettings.json,
// and every /api route answers 401 without a token that it issued.
using System.Collections.Concurrent;
using System.Text;
using ApiGtServer.Routes;

namespace ApiGtServer;

/// <summary>
/// Builds the stand-in back end; Program runs it, tests start it in-process.
/// </summary>
public static class Server
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        var app = builder.Build();
        var db = new Store();
        string? seed = app.Configuration["SeedFile"];
        if (!string.IsNullOrEmpty(seed)) db.Seed(Path.Combine(AppContext.BaseDirectory, seed));

        var tokens = new ConcurrentDictionary<string, bool>();
        app.MapPost("/connect/token", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            string? id = form["client_id"], secret = form["client_secret"];
            string? basic = request.Headers.Authorization.ToString();
            if (basic.StartsWith("Basic "))
            {
                string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(basic[6..])).Split(':', 2);
                (id, secret) = (Uri.UnescapeDataString(pair[0]), Uri.UnescapeDataString(pair[1]));
            }
            if (id != app.Configuration["Auth:ClientId"] || secret != app.Configuration["Auth:ClientSecret"])
                return Results.Json(new { error = "invalid_client" }, statusCode: 400);
            string token = Convert.ToHexString(Guid.NewGuid().ToByteArray());
            tokens[token] = true;
            return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
        });
        app.Use(async (context, next) =>
        {
            string auth = context.Request.Headers.Authorization.ToString();
            if (context.Request.Path.StartsWithSegments("/api") && !(auth.StartsWith("Bearer ") && tokens.ContainsKey(auth[7..])))
                context.Response.StatusCode = 401;
            else
                await next();
        });

        app.MapBasis(db);
        app.MapKonfiguratorKunden(db);
        app.MapKonfiguratorKatalog(db);
        app.MapModifikator(db);
        app.MapStammdaten(db);
        app.MapWeitere(db);
        return app;
    }
}
