/*
 * Keeps each save in Unity PlayerPrefs, using the filename as the key.
 */
using UnityEngine;

namespace MimeDex.SaveStorage
{
  public class PlayerPrefsSaveStrategy : ISaveStrategy
  {
    /// <summary>
    /// False makes SaveManager.SaveAsync post the write to the Unity main thread.
    /// </summary>
    public bool CanRunAsync => false;

    public void Save(string data, string filename)
    {
      PlayerPrefs.SetString(filename, data);
      // Writes modified preferences to disk right away.
      PlayerPrefs.Save();
    }

    public string Load(string filename)
    {
      return PlayerPrefs.GetString(filename);
    }

    public void Delete(string filename)
    {
      if (Exists(filename))
      {
        PlayerPrefs.DeleteKey(filename);
        PlayerPrefs.Save();
      }
    }

    public bool Exists(string filename)
    {
      return PlayerPrefs.HasKey(filename);
    }
  }
}
