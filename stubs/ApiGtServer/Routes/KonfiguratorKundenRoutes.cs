// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: configurator customers, settings and their blacklists, notches, notes, metals and surfaces (K1-K9).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class KonfiguratorKundenRoutes
{
    public static void MapKonfiguratorKunden(this WebApplication app, Store db)
    {
    }
}
