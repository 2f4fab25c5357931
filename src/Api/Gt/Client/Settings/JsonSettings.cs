/*
 * Shared serializer options with camelCase names, case-insensitive matching and indented output;
 * the services read POST responses with them.
 */
using System.Text.Json;

namespace Api.Gt.Client.Settings;

public static class JsonSettings
{
    public static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
        WriteIndented = true
    };
}
