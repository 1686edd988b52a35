/*
 * Stores each save as a Steam Remote Storage file, encoding the text as UTF-8.
 */
using Steamworks;
using System.Text;
using UnityEngine;

namespace MimeDex.SaveStorage
{
  public class SteamCloudSaveStrategy : ISaveStrategy
  {
    public bool CanRunAsync => true;

    public void Save(string data, string filename)
    {
      // The buffer has the exact UTF-8 byte count; for example, "é" needs 2 bytes for 1 char.
      var buffer = new byte[Encoding.UTF8.GetByteCount(data)];
      Encoding.UTF8.GetBytes(data, 0, data.Length, buffer, 0);
      // A failed write is logged rather than thrown, so callers and SaveAsync still complete
      // normally.
      if (!SteamRemoteStorage.FileWrite(filename, buffer, buffer.Length))
        Debug.LogError(string.Format("Could not save {0} file on Steam...", filename));
    }

    public string Load(string filename)
    {
      var buffer = new byte[SteamRemoteStorage.GetFileSize(filename)];
      var length = SteamRemoteStorage.FileRead(filename, buffer, buffer.Length);
      // Decodes only the number of bytes that FileRead reports.
      return Encoding.UTF8.GetString(buffer, 0, length);
    }

    public void Delete(string filename)
    {
      if (Exists(filename))
        SteamRemoteStorage.FileDelete(filename);
    }

    public bool Exists(string filename)
    {
      return SteamRemoteStorage.FileExists(filename);
    }
  }
}
