/*
 * Turns objects of any type into a string and back.
 */
namespace MimeDex.SaveStorage
{
  public interface ISerializer
  {
    string Serialize<T>(T o);

    T Deserialize<T>(string body);
  }
}
