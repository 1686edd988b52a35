// Stand-in for the engine's start-up attribute: the engine calls the methods it marks.
using System;

namespace UnityEngine
{
  public enum RuntimeInitializeLoadType
  {
    BeforeSceneLoad
  }

  [AttributeUsage(AttributeTargets.Method)]
  public class RuntimeInitializeOnLoadMethodAttribute : Attribute
  {
    public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType)
    {
    }
  }
}
