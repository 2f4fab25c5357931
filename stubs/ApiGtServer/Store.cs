// Part of stubs/ApiGtServer, the in-memory stand-in of the back end: no database, only lists of
// JSON items that live as long as the process.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ApiGtServer;

/// <summary>
/// Named collections of JSON items; an added item gets an id and the keys of its route. Property
/// names are matched case-insensitively, as the clients send PascalCase and read camelCase.
/// </summary>
public class Store
{
    private static readonly JsonNodeOptions NodeOptions = new() { PropertyNameCaseInsensitive = true };
    private readonly Dictionary<string, List<JsonObject>> _sets = new(StringComparer.OrdinalIgnoreCase);
    private int _nextId = 1000;

    /// <summary>
    /// Reads the seed file: an object whose properties name collections of items.
    /// </summary>
    public void Seed(string path)
    {
        var root = JsonNode.Parse(File.ReadAllText(path), NodeOptions)!.AsObject();
        foreach (var (name, items) in root)
            foreach (var item in items!.AsArray())
                Add(name, item!.DeepClone().AsObject());
    }

    /// <summary>
    /// A copy of the item with case-insensitive property names.
    /// </summary>
    public static JsonObject Node(object value) =>
        JsonNode.Parse(JsonSerializer.Serialize(value), NodeOptions)!.AsObject();

    /// <summary>
    /// The whole number in a JSON field; 0 when it is missing or holds none.
    /// </summary>
    public static int Int(JsonNode? node) => int.TryParse(node?.ToString(), out int i) ? i : 0;

    /// <summary>
    /// The text in a JSON field; empty when it is missing.
    /// </summary>
    public static string Text(JsonNode? node) => node?.ToString() ?? "";

    public List<JsonObject> All(string set)
    {
        lock (_sets) return _sets.TryGetValue(set, out var items) ? items.ToList() : [];
    }

    /// <summary>
    /// Stores the item under a new id (unless it has one), with the given route keys set on it.
    /// </summary>
    public JsonObject Add(string set, JsonObject item, params (string Key, object? Value)[] keys)
    {
        item = Node(item);
        foreach (var (key, value) in keys)
            item[key] = JsonValue.Create(value);
        lock (_sets)
        {
            int id = item["Id"] is JsonValue v && v.TryGetValue(out int given) && given > 0 ? given : ++_nextId;
            item["Id"] = id;
            _nextId = Math.Max(_nextId, id);
            if (!_sets.TryGetValue(set, out var items)) _sets[set] = items = [];
            items.Add(item);
        }
        return item;
    }

    /// <summary>
    /// The items whose every given key holds the given value.
    /// </summary>
    public List<JsonObject> Where(string set, params (string Key, object? Value)[] keys) =>
        All(set).Where(item => keys.All(k => Same(item[k.Key], k.Value))).ToList();

    public JsonObject? Find(string set, params (string Key, object? Value)[] keys) => Where(set, keys).FirstOrDefault();

    public JsonObject? Get(string set, int id) => Find(set, ("Id", id));

    /// <summary>
    /// Replaces the stored item that has the same value under key; false when there is none.
    /// </summary>
    public bool Save(string set, JsonObject item, string key = "Id")
    {
        item = Node(item);
        lock (_sets)
        {
            var items = _sets.GetValueOrDefault(set) ?? [];
            int index = items.FindIndex(old => Same(old[key], item[key]));
            if (index < 0) return false;
            foreach (var (name, value) in items[index])
                if (!item.ContainsKey(name)) item[name] = value?.DeepClone();
            items[index] = item;
            return true;
        }
    }

    /// <summary>
    /// Removes the items that match; the count of removed items.
    /// </summary>
    public int Remove(string set, params (string Key, object? Value)[] keys)
    {
        lock (_sets)
            return _sets.TryGetValue(set, out var items) ? items.RemoveAll(item => keys.All(k => Same(item[k.Key], k.Value))) : 0;
    }

    private static bool Same(JsonNode? node, object? value) =>
        string.Equals(node?.ToString(), value is JsonNode n ? n.ToString() : Convert.ToString(value, CultureInfo.InvariantCulture),
            StringComparison.OrdinalIgnoreCase);
}
