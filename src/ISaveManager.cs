using System.Threading.Tasks;

namespace MimeDex.SaveStorage
{
  /// <summary>
  ///   Saves and loads game data. Be easily extended with sone Strategy pattern
  /// </summary>
  public abstract class ISaveManager
  {
    /// <summary>
    /// Produces the exact text that would be stored: serialized, then passed through any filters.
    /// </summary>
    public abstract string ToString<T>(T savegame);

    public abstract T FromString<T>(string text);
    public abstract string Read(string filename);
    public abstract void Delete(string filename);
    /// <summary>
    /// Serializes off the calling thread; the storage write may still run on the main thread.
    /// </summary>
    public abstract Task SaveAsync<T>(T savegame, string filename);
    public abstract void Save<T>(T savegame, string filename);
    public abstract T Load<T>(string filename);
    public abstract bool Exists(string filename);
  }
}
