/*
 * Parses the command line to pick a storage strategy, a serializer and an optional gzip filter,
 * then sends one SaveGame through a SaveManager: save, print the stored text and the loaded game,
 * save again asynchronously with a raised level, load, then check existence before and after
 * deleting. All of it runs inside MainThreadHost.Run, so the asynchronous save can finish work
 * posted to the main thread.
 */
using System;
using System.IO;
using System.Linq;

namespace MimeDex.SaveStorage.Example
{
  /// <summary>
  /// The game's part. Usage:
  /// &lt;file|prefs|steam|string&gt; &lt;json|pretty|xml&gt; [gzip] &lt;file name&gt; &lt;player name&gt; &lt;level&gt;
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      MainThreadHost.Run(host => Play(host, args));
    }

    private static void Play(MainThreadHost host, string[] args)
    {
      // The word gzip is optional, so the rest shift: "file json gzip s.txt Ann 5" and "file json
      // s.txt Ann 5" both give rest = [s.txt, Ann, 5].
      var gzip = args[2] == "gzip";
      var rest = args.Skip(gzip ? 3 : 2).ToArray();
      var filename = rest[0];
      var strings = new StringSaveStrategy();
      // The string strategy keeps nothing: the text it hands over takes the file name's place.
      strings.OnSaved += text => filename = text;
      // An unknown name throws before anything is saved.
      ISaveStrategy strategy = args[0] switch
      {
        "file" => new FileSaveStrategy(Directory.GetCurrentDirectory()),
        "prefs" => new PlayerPrefsSaveStrategy(),
        "steam" => new SteamCloudSaveStrategy(),
        "string" => strings,
        _ => throw new ArgumentException("Unknown strategy: " + args[0])
      };
      ISerializer serializer = args[1] switch
      {
        "json" => new JSONSerializer(),
        "pretty" => new JSONSerializer(true),
        "xml" => new XmlSerializer(),
        _ => throw new ArgumentException("Unknown serializer: " + args[1])
      };
      var manager = new SaveManager(strategy, serializer, gzip ? new ITextFilter[] { new GZipFilter() } : null);
      // A level that is not an integer makes int.Parse throw.
      var game = new SaveGame { PlayerName = rest[1], Level = int.Parse(rest[2]) };

      manager.Save(game, filename);
      Console.WriteLine(manager.Read(filename));
      Console.WriteLine(manager.Load<SaveGame>(filename));
      // Raised so the next load shows whether the asynchronous save replaced the first.
      game.Level++;
      // WaitFor runs posted work while it waits; a plain blocking wait would leave that work
      // unrun.
      host.WaitFor(manager.SaveAsync(game, filename));
      Console.WriteLine(manager.Load<SaveGame>(filename));
      Console.WriteLine(manager.Exists(filename));
      manager.Delete(filename);
      Console.WriteLine(manager.Exists(filename));
    }
  }
}
