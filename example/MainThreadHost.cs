using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace MimeDex.SaveStorage.Example
{
  /// <summary>
  /// Plays the engine's part, and no more: the main thread gets a SynchronizationContext that queues
  /// posted work and runs it while the game waits, and the library's start-up methods run on it.
  /// </summary>
  public class MainThreadHost : SynchronizationContext
  {
    private readonly BlockingCollection<Action> _posted = new BlockingCollection<Action>();

    public override void Post(SendOrPostCallback d, object state)
    {
      _posted.Add(() => d(state));
    }

    /// <summary>
    /// Runs the game on the calling thread, which becomes the main thread.
    /// </summary>
    public static void Run(Action<MainThreadHost> game)
    {
      var previous = Current;
      var host = new MainThreadHost();
      SetSynchronizationContext(host);
      try
      {
        // Found by their attribute, as the engine finds them.
        var startup = typeof(SyncContextUtil).Assembly.GetTypes()
          .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
          .Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)));
        foreach (var method in startup)
          method.Invoke(null, null);
        game(host);
      }
      finally
      {
        SetSynchronizationContext(previous);
      }
    }

    /// <summary>
    /// Runs posted work on the main thread until the task ends, then gives back its exception if any.
    /// </summary>
    public void WaitFor(Task task)
    {
      task.ContinueWith(_ => _posted.Add(() => { }));
      while (!task.IsCompleted)
        _posted.Take()();
      task.GetAwaiter().GetResult();
    }
  }
}
