// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: article modifier (M1-M11).
// Discs, settings, notches and files belong to the article (sets "modArtikel...", key ArtikelId) or
// variant ("modVariante...", key VarianteId) they are added to, stones to their setting (FassungId);
// a full load nests them, a delete takes them along. Calls that read the body without checking the
// status get a JSON null with the failure status (unknown parent or id 404, duplicate or empty 409).
using System.Text.Json.Nodes;
using static ApiGtServer.Store;

namespace ApiGtServer.Routes;

public static class ModifikatorRoutes
{
    private const string M = "/api/v1/modifikator/", G = "/api/v1/groupedprofiles/", A = "modArtikel", V = "modVariante",
        Configs = "modOberflaechenConfigs", Groups = "modProfileGroups", Items = "modProfileGroupItems", Facon = "modFacon";
    private static readonly string[] Kids = ["Scheiben", "Fassungen", "Kerben", "Files", "RenderFiles"];

    public static void MapModifikator(this WebApplication app, Store db)
    {
        // M1, M2: articles
        app.MapGet(M + "artikel/{id:int}", (int id) => Reply.Found(Artikel(db.Get(A, id), true)));
        app.MapGet(M + "artikel/simple/{id:int}", (int id) => Reply.Found(Artikel(db.Get(A, id), false)));
        app.MapGet(M + "artikel/preisliste/{id:int}", (int id) => Reply.Found(Artikel(db.Get(A, id), false)));
        app.MapPost(M + "artikel", (JsonObject b) => Reply.Found(Artikel(Nummer(b), true)));
        app.MapPost(M + "artikel/simple", (JsonObject b) => Reply.Found(Artikel(Nummer(b), false)));
        // A file stands for the JSON content of the article that holds it.
        app.MapGet(M + "artikel/fromfile/{fileId:int}", (int fileId) => Reply.Found(Artikel(db.Get(A, Int(db.Get(A + "Files", fileId)?["ArtikelId"])), true)));
        app.MapGet(M + "artikel/list", () => db.All(A));
        app.MapGet(M + "artikel/list/active", () => db.Where(A, ("Aktiv", true)));
        app.MapPost(M + "artikel/check", (JsonObject b) => Reply.Done(Nummer(b) is not null));
        app.MapPost(M + "artikel/create", (JsonObject b) => Neu(b));
        app.MapPost(M + "artikel/import", (JsonObject b) => Neu(b));
        app.MapPost(M + "artikel/save", (JsonObject b) => Reply.Done(db.Save(A, Bare(b))));
        app.MapDelete(M + "artikel/delete/{id:int}", (int id) =>
        {
            foreach (var v in db.Where(V, ("ArtikelId", id)))
                Drop(V, "VarianteId", Int(v["Id"]));
            return Reply.Done(Drop(A, "ArtikelId", id));
        });

        // M3: variants; a file is in use while a variant holds it
        app.MapGet(M + "varianten/{id:int}", (int id) => Reply.Found(db.Get(V, id) is { } v ? Tree(v, V, "VarianteId", Kids[..4]) : null));
        app.MapGet(M + "varianten/renderfiles/{fileid:int}", (int fileid) => db.Get(V + "Files", fileid) is not null);
        app.MapPost(M + "varianten", (JsonObject b) => AddTo(A, Int(b["ArtikelId"]), V, "ArtikelId", b));
        app.MapPut(M + "varianten/save", (JsonObject b) => Reply.Done(db.Save(V, Bare(b))));
        app.MapDelete(M + "varianten/{id:int}", (int id) => Reply.Done(Drop(V, "VarianteId", id)));

        // M4: surface configs (seeded)
        app.MapGet(M + "oberflaechenconfig", () => db.All(Configs));
        app.MapGet(M + "oberflaechenconfig/{id:int}", (int id) => Reply.Found(db.Get(Configs, id)));
        app.MapPost(M + "oberflaechenconfig", (JsonObject b) => Saved(Configs, b));

        // M5, M6, M7: discs, settings, stones and notches of articles and variants
        foreach (var (owner, key, path) in new[] { (A, "ArtikelId", "artikel"), (V, "VarianteId", "variante") })
        {
            foreach (var kid in Kids[..3])
                Part($"{path}/{kid.ToLowerInvariant()}", owner + kid, key, owner);
            Part($"{path}/fassungen/stein", owner + "Steine", "FassungId", owner + "Fassungen");
        }

        // M8, M9: files of articles and variants, render files of articles
        app.MapPost(M + "files/add/{artikelId:int}", (int artikelId, JsonObject b) => AddTo(A, artikelId, A + "Files", "ArtikelId", b));
        app.MapPost(M + "variant/files/add/{variantid:int}", (int variantid, JsonObject b) => AddTo(V, variantid, V + "Files", "VarianteId", b));
        app.MapDelete(M + "files/delete/{id:int}", (int id) => Delete(A + "Files", id));
        app.MapDelete(M + "variant/files/delete/{id:int}", (int id) => Delete(V + "Files", id));
        app.MapPost(M + "artikel/renderfiles/add/{artikelid:int}", (int artikelid, JsonObject b) => AddTo(A, artikelid, A + "RenderFiles", "ArtikelId", b));
        app.MapDelete(M + "artikel/renderfiles/delete/{fileid:int}/{artikelid:int}", (int fileid, int artikelid) => Reply.Done(db.Remove(A + "RenderFiles", ("FileId", fileid), ("ArtikelId", artikelid)) > 0));

        // M10: profile groups (unique names) and their items
        app.MapGet(G + "groups", () => db.All(Groups));
        app.MapPost(G + "groups/create", (JsonObject b) => Or(string.IsNullOrEmpty(b["Name"]?.ToString()) || db.Find(Groups, ("Name", b["Name"])) is not null ? null : db.Add(Groups, b), 409));
        app.MapDelete(G + "groups/delete/{id:int}", (int id) => { db.Remove(Items, ("ProfileGroupId", id)); return Delete(Groups, id); });
        app.MapPost(G + "groups/exist", (JsonObject b) => db.Find(Groups, ("Name", b["Value"])) is not null);
        app.MapGet(G + "groupitems/{id:int}", (int id) => db.Get(Groups, id) is null ? Results.NotFound() : Results.Ok(db.Where(Items, ("ProfileGroupId", id))));
        app.MapPost(G + "groupitem/save", (JsonObject b) => Int(b["Id"]) > 0 ? Saved(Items, b) : AddTo(Groups, Int(b["ProfileGroupId"]), Items, "ProfileGroupId", b));
        app.MapDelete(G + "groupitem/delete/{id:int}", (int id) => Delete(Items, id));

        // M11: making-charge prices; a save without id adds
        app.MapGet(M + "facon", () => db.All(Facon));
        app.MapPost(M + "facon", (JsonObject b) => Int(b["Id"]) > 0 ? Saved(Facon, b) : Results.Ok(db.Add(Facon, b)));
        app.MapDelete(M + "facon/{id:int}", (int id) => Delete(Facon, id));

        void Part(string path, string set, string key, string parent)
        {
            app.MapPost(M + path + "/add", (JsonObject b) => AddTo(parent, Int(b[key]), set, key, b));
            app.MapPut(M + path + "/save", (JsonObject b) => Saved(set, b));
            app.MapDelete(M + path + "/delete/{id:int}", (int id) =>
            {
                if (set.EndsWith("Fassungen"))
                    db.Remove(set.Replace("Fassungen", "Steine"), ("FassungId", id));
                return Delete(set, id);
            });
        }

        // The item with its parts from set + kid that hold its id under key; settings bring their stones.
        JsonObject Tree(JsonObject item, string set, string key, params string[] kids)
        {
            var copy = Bare(item.DeepClone().AsObject());
            foreach (var kid in kids)
                copy[kid] = new JsonArray([.. db.Where(set + kid, (key, item["Id"]))
                    .Select(k => (JsonNode)(kid == "Fassungen" ? Tree(k, set, "FassungId", "Steine") : k.DeepClone()))]);
            return copy;
        }

        JsonObject? Artikel(JsonObject? a, bool full) => a is null ? null : full ? Tree(a, A, "ArtikelId", Kids) : Tree(a, A, "ArtikelId");

        JsonObject? Nummer(JsonObject b) => db.Find(A, ("Artikelnummer", b["Artikelnummer"]));

        IResult Neu(JsonObject b) => Or(string.IsNullOrEmpty(b["Artikelnummer"]?.ToString()) || Nummer(b) is not null ? null : db.Add(A, Bare(b)), 409);

        IResult AddTo(string parent, int id, string set, string key, JsonObject b) => Or(db.Get(parent, id) is null ? null : db.Add(set, Bare(b), (key, id)));

        IResult Saved(string set, JsonObject b) => Or(db.Save(set, Bare(b)) ? db.Get(set, Int(b["Id"])) : null);

        IResult Delete(string set, int id) => Reply.Done(db.Remove(set, ("Id", id)) > 0);

        // Removes the owner with its parts and their stones.
        bool Drop(string owner, string key, int id)
        {
            foreach (var fassung in db.Where(owner + "Fassungen", (key, id)))
                db.Remove(owner + "Steine", ("FassungId", fassung["Id"]));
            foreach (var kid in Kids)
                db.Remove(owner + kid, (key, id));
            return db.Remove(owner, ("Id", id)) > 0;
        }
    }

    private static IResult Or(JsonObject? item, int status = 404) => item is null ? Results.Content("null", "application/json", null, status) : Results.Ok(item);

    // Nested lists are never stored: a full load builds them from their own sets.
    private static JsonObject Bare(JsonObject item)
    {
        foreach (var kid in Kids.Append("Steine"))
            item.Remove(kid);
        return item;
    }
}
