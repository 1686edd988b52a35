/*
 * Save data with two public fields and a ToString used to print what loads back.
 */
using System;

namespace MimeDex.SaveStorage.Example
{
  [Serializable]
  public class SaveGame
  {
    public string PlayerName;
    public int Level;

    public override string ToString()
    {
      return PlayerName + ", level " + Level;
    }
  }
}
