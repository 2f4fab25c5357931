// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: price lists, blanks, price-list systems, portal, labels and profile images (P, R, U, PO, E, I).
using System.Text.Json.Nodes;

namespace ApiGtServer.Routes;

public static class WeitereRoutes
{
    public static void MapWeitere(this WebApplication app, Store db)
    {
    }
}
