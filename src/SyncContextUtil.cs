/*
 * Captures Unity's main-thread SynchronizationContext and thread id before the first scene loads,
 * which gives SaveManager.SaveAsync a context to post main-thread work to.
 */
using System.Threading;
using UnityEngine;

namespace MimeDex.SaveStorage
{
  public static class SyncContextUtil
  {
    public static SynchronizationContext UnitySynchronizationContext { get; private set; }

    public static int UnityThreadId { get; private set; }

    //This function should be called in the main thread
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void Install()
    {
      UnitySynchronizationContext = SynchronizationContext.Current;
      UnityThreadId = Thread.CurrentThread.ManagedThreadId;
    }
  }
}
