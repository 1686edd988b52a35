// Stand-in for the engine's PlayerPrefs: the strings are kept in memory for the process, safe
// across threads since the tests run in parallel.
using System.Collections.Concurrent;

namespace UnityEngine
{
  public static class PlayerPrefs
  {
    private static readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

    public static void SetString(string key, string value)
    {
      _values[key] = value;
    }

    public static string GetString(string key)
    {
      return _values.TryGetValue(key, out var value) ? value : "";
    }

    public static bool HasKey(string key)
    {
      return _values.ContainsKey(key);
    }

    public static void DeleteKey(string key)
    {
      _values.TryRemove(key, out _);
    }

    public static void Save()
    {
      // Nothing to flush: the values live in memory.
    }
  }
}
