namespace MimeDex.SaveStorage
{
  /// <summary>
  ///   This interface is the base for the generic and configurable save system.
  ///   The idea is that all classes that need to save some data to an external source need only to make all of their saving
  ///   calls on the public methods from here. Implement this interface to define new ways to save (File, PlayerPrefs, Steam Cloud,
  ///   Third-party services)
  /// </summary>
  public interface ISaveStrategy
  {
    /// <summary>
    /// When false, SaveAsync posts Save to the main thread instead of calling it on a background
    /// thread.
    /// </summary>
    bool CanRunAsync { get; }

    void Save(string data, string filename);

    /// <summary>
    /// Return values for a missing entry differ per strategy: null, empty text or the filename
    /// itself.
    /// </summary>
    string Load(string filename);
    bool Exists(string filename);

    void Delete(string filename);
  }
}
