/*
 * Ties the save pipeline together. ToString serializes and then runs the filters in order, the
 * strategy stores the string, and Load reads it back, reverts the filters and deserializes.
 * SaveAsync serializes on a thread-pool thread; when the strategy cannot run off the main thread,
 * it posts the write to the Unity context captured by SyncContextUtil.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MimeDex.SaveStorage
{
  public class SaveManager : ISaveManager
  {
    protected ISaveStrategy SaveStrategy;
    protected ISerializer Serializer;
    protected ITextFilter[] Filters;

    public SaveManager(ISaveStrategy saveStrategy, ISerializer serializer, ITextFilter[] filters = null)
    {
      SaveStrategy = saveStrategy;
      Serializer = serializer;
      Filters = filters;
    }

    public override string Read(string filename)
    {
      return SaveStrategy.Load(filename);
    }

    public override void Save<T>(T savegame, string filename)
    {
      string output = ToString(savegame);
      SaveStrategy.Save(output, filename);
    }

    public override async Task SaveAsync<T>(T savegame, string filename)
    {
      // Resumes on a thread-pool thread, because the awaitable is configured not to capture the
      // context.
      await WaitForBackgroundThread();
      string output = ToString(savegame);
      if (SaveStrategy.CanRunAsync)
        SaveStrategy.Save(output, filename);
      else
      {
        // Carries the posted write's outcome back, so an exception thrown by Save surfaces at this
        // await.
        TaskCompletionSource<bool> isCompleted = new TaskCompletionSource<bool>();
        SyncContextUtil.UnitySynchronizationContext.Post(_ =>
        {
          try
          {
            SaveStrategy.Save(output, filename);
            isCompleted.SetResult(true);
          }
          catch (Exception e)
          {
            isCompleted.SetException(e);
          }
        }, null);
        await isCompleted.Task;
      }
    }

    public static ConfiguredTaskAwaitable WaitForBackgroundThread()
    {
      return Task.Run(() => { }).ConfigureAwait(false);
    }

    public override void Delete(string filename)
    {
      SaveStrategy.Delete(filename);
    }

    public override bool Exists(string filename)
    {
      return SaveStrategy.Exists(filename);
    }

    public override T Load<T>(string filename)
    {
      // Whatever the strategy returns goes to FromString, for example null from FileSaveStrategy
      // when the file is missing.
      return FromString<T>(Read(filename));
    }

    protected string ApplyFilters(string text)
    {
      if (Filters == null || Filters.Length == 0)
        return text;
      foreach (ITextFilter filter in Filters)
        text = filter.Apply(text);
      return text;
    }

    protected string RevertFilters(string text)
    {
      if (Filters == null || Filters.Length == 0)
        return text;
      // Filters are reverted in reverse order. With filters [A, B], saving stores B(A(s)), so
      // loading must revert B before A.
      for (var i = Filters.Length - 1; i >= 0; i--)
        text = Filters[i].Revert(text);
      return text;
    }

    public override string ToString<T>(T savegame)
    {
      var serialized = Serializer.Serialize(savegame);
      return ApplyFilters(serialized);
    }

    public override T FromString<T>(string text)
    {
      var reverted = RevertFilters(text);
      return Serializer.Deserialize<T>(reverted);
    }
  }
}
