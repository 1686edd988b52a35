// Stand-in for Steam Cloud's remote storage: files are kept in memory, safe across threads.
using System;
using System.Collections.Concurrent;

namespace Steamworks
{
  public static class SteamRemoteStorage
  {
    private static readonly ConcurrentDictionary<string, byte[]> _files = new ConcurrentDictionary<string, byte[]>();

    public static bool FileWrite(string fileName, byte[] data, int count)
    {
      // A blank name is refused, as Steam refuses an invalid one.
      if (string.IsNullOrWhiteSpace(fileName))
        return false;
      _files[fileName] = data.AsSpan(0, count).ToArray();
      return true;
    }

    public static int GetFileSize(string fileName)
    {
      return _files.TryGetValue(fileName, out var data) ? data.Length : 0;
    }

    public static int FileRead(string fileName, byte[] buffer, int count)
    {
      if (!_files.TryGetValue(fileName, out var data))
        return 0;
      var read = Math.Min(count, data.Length);
      Array.Copy(data, buffer, read);
      return read;
    }

    public static bool FileDelete(string fileName)
    {
      return _files.TryRemove(fileName, out _);
    }

    public static bool FileExists(string fileName)
    {
      return _files.ContainsKey(fileName);
    }
  }
}
