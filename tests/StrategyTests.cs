/*
 * Runs save, load, exists and delete through each storage strategy. The file test gets a fresh
 * temporary folder; the PlayerPrefs and Steam stores are static and shared, so each test uses its
 * own name.
 */
using MimeDex.SaveStorage.Example;
using System;
using System.IO;
using Xunit;

namespace MimeDex.SaveStorage.Tests
{
  public class StrategyTests
  {
    private static readonly SaveGame Game = new SaveGame { PlayerName = "Zoë ✓", Level = 3 };

    [Fact]
    public void FileSavesLoadsAndDeletes()
    {
      var manager = new SaveManager(new FileSaveStrategy(Directory.CreateTempSubdirectory().FullName), new JSONSerializer());
      // A name never saved is expected to load as null.
      Assert.Null(manager.Load<SaveGame>("save.json"));
      manager.Save(Game, "save.json");
      Assert.True(manager.Exists("save.json"));
      Assert.Equivalent(Game, manager.Load<SaveGame>("save.json"));
      manager.Delete("save.json");
      Assert.False(manager.Exists("save.json"));
    }

    [Fact]
    public void PlayerPrefsSavesLoadsAndDeletes()
    {
      var manager = new SaveManager(new PlayerPrefsSaveStrategy(), new JSONSerializer());
      manager.Save(Game, "prefs");
      Assert.Equivalent(Game, manager.Load<SaveGame>("prefs"));
      manager.Delete("prefs");
      Assert.False(manager.Exists("prefs"));
      // After deletion the text read is expected to be empty, as PlayerPrefs.GetString gives for a
      // missing key.
      Assert.Equal("", manager.Read("prefs"));
    }

    [Fact]
    public void SteamCloudKeepsNonAsciiText()
    {
      // XML with non-ASCII text goes through Steam's byte interface and must come back unchanged.
      var manager = new SaveManager(new SteamCloudSaveStrategy(), new XmlSerializer());
      manager.Save(Game, "steam");
      Assert.Equivalent(Game, manager.Load<SaveGame>("steam"));
    }

    [Fact]
    public void SteamCloudLogsARefusedWrite()
    {
      var manager = new SaveManager(new SteamCloudSaveStrategy(), new JSONSerializer());
      // Error output is captured to see what Debug.LogError writes.
      var stderr = Console.Error;
      var error = new StringWriter();
      Console.SetError(error);
      // A blank name makes the write be refused; a logged error is expected, not an exception.
      manager.Save(Game, " ");
      Console.SetError(stderr);
      Assert.Contains("Could not save", error.ToString());
      Assert.False(manager.Exists(" "));
    }

    [Fact]
    public void StringStrategyHandsOverTheText()
    {
      var strategy = new StringSaveStrategy();
      string saved = null;
      strategy.OnSaved += text => saved = text;
      var manager = new SaveManager(strategy, new JSONSerializer());
      // The string strategy ignores the name and hands the text to OnSaved.
      manager.Save(Game, "unused");
      Assert.Equal(manager.ToString(Game), saved);
      Assert.Equivalent(Game, manager.Load<SaveGame>(saved));
      // The string strategy stores nothing, so nothing is found.
      Assert.False(manager.Exists(" "));
    }
  }
}
