/*
 * Hands saved text to OnSaved subscribers instead of storing it. Load treats its argument as the
 * data itself and returns it unchanged, and Exists is true for any non-blank string.
 */
namespace MimeDex.SaveStorage
{
  public delegate void StringSaveDelegate(string output);

  public class StringSaveStrategy : ISaveStrategy
  {
    public event StringSaveDelegate OnSaved;

    public bool CanRunAsync => true;

    public void Save(string data, string filename)
    {
      if (OnSaved != null)
        OnSaved(data);
    }

    public string Load(string filename)
    {
      return filename;
    }

    public void Delete(string filename)
    {
    }

    public bool Exists(string filename)
    {
      return !string.IsNullOrWhiteSpace(filename);
    }
  }
}
