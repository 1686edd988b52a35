/*
 * Checks SaveAsync with a plain await for files, and for PlayerPrefs inside MainThreadHost, where
 * the write is expected on the thread the library records as the engine's and a failing write must
 * fault the returned task.
 */
using MimeDex.SaveStorage.Example;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace MimeDex.SaveStorage.Tests
{
  public class SaveAsyncTests
  {
    private static readonly SaveGame Game = new SaveGame { PlayerName = "Zoë", Level = 3 };

    [Fact]
    public async Task FileSaveAsyncThenLoad()
    {
      var manager = new SaveManager(new FileSaveStrategy(Directory.CreateTempSubdirectory().FullName), new JSONSerializer());
      await manager.SaveAsync(Game, "async.json");
      Assert.Equivalent(Game, manager.Load<SaveGame>("async.json"));
    }

    [Fact]
    public void PlayerPrefsSaveAsyncWritesOnTheMainThread()
    {
      // Inside Run this thread carries the host's context and the library's start-up methods have
      // already run.
      MainThreadHost.Run(host =>
      {
        var strategy = new ThreadRecordingPrefs();
        var manager = new SaveManager(strategy, new JSONSerializer());
        host.WaitFor(manager.SaveAsync(Game, "async"));
        Assert.Equal(SyncContextUtil.UnityThreadId, strategy.SaveThreadId);
        Assert.Equivalent(Game, manager.Load<SaveGame>("async"));
      });
    }

    [Fact]
    public void PlayerPrefsSaveAsyncFaultsWhenTheWriteThrows()
    {
      MainThreadHost.Run(host =>
      {
        // A null key makes the in-memory store throw ArgumentNullException; the test expects it in
        // the task, rethrown by WaitFor.
        var task = new SaveManager(new PlayerPrefsSaveStrategy(), new JSONSerializer()).SaveAsync(Game, null);
        Assert.Throws<ArgumentNullException>(() => host.WaitFor(task));
        Assert.True(task.IsFaulted);
      });
    }

    /// <summary>
    /// Naming ISaveStrategy again re-implements it, so calls through the interface reach the new
    /// Save below rather than the base one.
    /// </summary>
    private class ThreadRecordingPrefs : PlayerPrefsSaveStrategy, ISaveStrategy
    {
      public int SaveThreadId;

      public new void Save(string data, string filename)
      {
        SaveThreadId = Environment.CurrentManagedThreadId;
        base.Save(data, filename);
      }
    }
  }
}
