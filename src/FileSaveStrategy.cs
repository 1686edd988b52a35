/*
 * Stores each save as a text file at the prefix joined with the filename; Load returns null for a
 * missing file, and Delete skips one.
 */
using System.IO;

namespace MimeDex.SaveStorage
{
  public class FileSaveStrategy : ISaveStrategy
  {
    private readonly string _pathPrefix;

    public FileSaveStrategy(string pathPrefix = null)
    {
      // A null prefix becomes empty, so Path.Combine("", "slot1.sav") gives "slot1.sav", which is
      // relative to the working directory.
      _pathPrefix = pathPrefix ?? "";
    }

    public bool CanRunAsync => true;

    public void Save(string data, string filename)
    {
      File.WriteAllText(FullPath(filename), data);
    }

    public string Load(string filename)
    {
      if (!Exists(filename))
        return null;
      return File.ReadAllText(FullPath(filename));
    }

    public void Delete(string filename)
    {
      if (Exists(filename))
        File.Delete(FullPath(filename));
    }

    public bool Exists(string filename)
    {
      return File.Exists(FullPath(filename));
    }

    public string FullPath(string filename)
    {
      return Path.Combine(_pathPrefix, filename);
    }
  }
}
