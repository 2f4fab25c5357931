// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: master data (S1-S17).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class StammdatenRoutes
{
    public static void MapStammdaten(this WebApplication app, Store db)
    {
    }
}
