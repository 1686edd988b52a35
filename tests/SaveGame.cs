using System;

namespace MimeDex.SaveStorage.Tests
{
  [Serializable]
  public class SaveGame
  {
    public string PlayerName;
    public int Level;
  }
}
