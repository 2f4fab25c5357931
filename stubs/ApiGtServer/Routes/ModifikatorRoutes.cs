// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: article modifier (M1-M11).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class ModifikatorRoutes
{
    public static void MapModifikator(this WebApplication app, Store db)
    {
    }
}
