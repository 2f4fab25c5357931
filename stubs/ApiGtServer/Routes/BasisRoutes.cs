// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: consent logging (Dsgvo).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class BasisRoutes
{
    public static void MapBasis(this WebApplication app, Store db)
    {
        app.MapPost("/api/v1/dsgvo", (JsonObject consent) => new { success = db.Add("dsgvo", consent) is not null });
        app.MapGet("/api/v1/dsgvo/check/{kdnr}", (int kdnr) => new { success = db.Find("dsgvo", ("Kdnr", kdnr)) is not null });
    }
}
