// Stand-in for the engine's PlayerPrefs: the strings are kept in memory for the process.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class PlayerPrefs
  {
    private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();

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
      _values.Remove(key);
    }

    public static void Save()
    {
      // Nothing to flush: the values live in memory.
    }
  }
}
