/*
 * Serializes objects through Unity's JsonUtility; the constructor flag decides once whether every
 * output is indented or compact.
 */
using UnityEngine;

namespace MimeDex.SaveStorage
{
  public class JSONSerializer : ISerializer
  {
    private readonly bool prettyPrint;

    public JSONSerializer(bool prettyPrint = false)
    {
      this.prettyPrint = prettyPrint;
    }

    public string Serialize<T>(T o)
    {
      return JsonUtility.ToJson(o, prettyPrint);
    }

    public T Deserialize<T>(string body)
    {
      return JsonUtility.FromJson<T>(body);
    }
  }
}
