// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: configurator profile shapes, profiles, stones, starry sky, sub-customers, infos, calculation, orders, offers, documents, statistics and caches (K10-K22).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class KonfiguratorKatalogRoutes
{
    public static void MapKonfiguratorKatalog(this WebApplication app, Store db)
    {
    }
}
