/*
 * JSON round trip with default System.Text.Json options. Deserialize returns null for JSON null
 * despite its non-null signature.
 */
using System.Text.Json;

namespace Pelrovio.Library.Application.Heplers;

public static class MappingHelper
{
    public static string Serialize<T>(T value) => JsonSerializer.Serialize(value);

    public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json)!;
}
