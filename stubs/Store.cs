// In-memory records for the stand-in services, kept as JSON objects in the wire shapes of the
// program's DTOs, with replies written as ResponseDto and PaginatedItemsDto JSON.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs;

/// <summary>
/// Keeps records in a concurrent dictionary keyed by the text of their Id. Insert sets that Id to a
/// new GUID or to an incremented counter before onSave sees the item. Update merges the changed
/// fields into the stored object. List filters by SearchDto, orders by the sortFields entry that
/// SortType indexes, then pages the result.
/// </summary>
public class Store(string[] sortFields, Action<JsonObject>? onSave = null)
{
    public readonly ConcurrentDictionary<string, JsonObject> Items = new();
    private int _lastId;

    public static JsonObject Parse(string json) => JsonNode.Parse(json)!.AsObject();

    public static string Response(JsonNode? data = null, string? error = null) =>
        new JsonObject { ["IsSuccess"] = error == null, ["Message"] = error ?? string.Empty, ["Data"] = data?.DeepClone() }.ToJsonString();

    public JsonObject Insert(JsonObject item, bool intId = false)
    {
        item["Id"] = intId ? Interlocked.Increment(ref _lastId) : Guid.NewGuid().ToString();
        return Save(item);
    }

    private JsonObject Save(JsonObject item)
    {
        onSave?.Invoke(item);
        return Items[item["Id"]!.ToString()] = item;
    }

    public string Update(string json)
    {
        var changes = Parse(json);
        if (!Items.TryGetValue(changes["Id"]?.ToString() ?? string.Empty, out var item))
            return Response(error: "Item not found");
        foreach (var (key, value) in changes)
            item[key] = value?.DeepClone();
        return Response(Save(item));
    }

    public string Delete(string id, JsonNode? data = null) =>
        Items.TryRemove(id, out _) ? Response(data ?? id) : Response(error: "Item not found");

    public string Get(string id) =>
        Items.TryGetValue(id, out var item) ? Response(item) : Response(error: "Item not found");

    public JsonObject? Find(string field, string? value) =>
        Items.Values.FirstOrDefault(item => value != null && item[field]?.ToString() == value);

    public string GetBy(string field, string value) =>
        Find(field, value) is { } item ? Response(item) : Response(error: "Item not found");

    public string List(string json)
    {
        var request = Parse(json);
        var items = Items.Values.Where(item => Matches(item, request["SearchDto"] as JsonObject));
        if (sortFields.Length > 0 && request["SortType"] is { } sort)
            items = items.OrderBy(item => item[sortFields[sort.GetValue<int>()]]?.ToString(), StringComparer.Ordinal);
        var all = items.ToList();
        int pageIndex = request["PageIndex"]!.GetValue<int>(), pageSize = request["PageSize"]!.GetValue<int>();
        var page = all.Skip(pageIndex * pageSize).Take(pageSize).Select(item => item.DeepClone()).ToArray();
        return new JsonObject { ["PageIndex"] = pageIndex, ["PageSize"] = pageSize, ["Count"] = all.Count, ["Data"] = new JsonArray(page) }.ToJsonString();
    }

    private static bool Matches(JsonObject item, JsonObject? search) =>
        search == null || search.All(field => field.Value == null || (field.Value.GetValueKind() == JsonValueKind.String
            ? item[field.Key]?.ToString().Contains(field.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true
            : item[field.Key]?.ToJsonString() == field.Value.ToJsonString()));
}
