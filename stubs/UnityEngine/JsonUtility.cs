// Stand-in for the engine's JsonUtility: hands on to System.Text.Json, writing public fields.
using System.Text.Json;

namespace UnityEngine
{
  public static class JsonUtility
  {
    public static string ToJson(object obj, bool prettyPrint)
    {
      return JsonSerializer.Serialize(obj, obj.GetType(), Options(prettyPrint));
    }

    public static T FromJson<T>(string json)
    {
      // No text, as from a missing save, gives no object.
      if (string.IsNullOrEmpty(json))
        return default(T);
      return JsonSerializer.Deserialize<T>(json, Options(false));
    }

    private static JsonSerializerOptions Options(bool prettyPrint)
    {
      return new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint };
    }
  }
}
