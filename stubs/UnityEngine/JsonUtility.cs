// Stand-in for the engine's JsonUtility: hands on to System.Text.Json, writing public fields.
using System.Text.Json;

namespace UnityEngine
{
  public static class JsonUtility
  {
    // Kept, since System.Text.Json caches what it learns of each type in the options instance.
    private static readonly JsonSerializerOptions _compact = new JsonSerializerOptions { IncludeFields = true };
    private static readonly JsonSerializerOptions _pretty = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

    public static string ToJson(object obj, bool prettyPrint)
    {
      return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? _pretty : _compact);
    }

    public static T FromJson<T>(string json)
    {
      // No text, as from a missing save, gives no object.
      if (string.IsNullOrEmpty(json))
        return default(T);
      return JsonSerializer.Deserialize<T>(json, _compact);
    }
  }
}
