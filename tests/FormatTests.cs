/*
 * Checks the JSON and XML serializers and the gzip filter with the string strategy, whose output
 * text is handed straight back to Load, so no storage is touched. The player name holds non-ASCII
 * characters to test the encodings.
 */
using MimeDex.SaveStorage.Example;
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Xunit;

namespace MimeDex.SaveStorage.Tests
{
  public class FormatTests
  {
    private static readonly SaveGame Game = new SaveGame { PlayerName = "Zoë ✓", Level = 3 };

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void JsonLoadsBackCompactAndPretty(bool prettyPrint)
    {
      var manager = new SaveManager(new StringSaveStrategy(), new JSONSerializer(prettyPrint));
      var text = manager.ToString(Game);
      // Only the indented form spans lines, so a newline tells pretty from compact.
      Assert.Equal(prettyPrint, text.Contains('\n'));
      Assert.Equivalent(Game, manager.Load<SaveGame>(text));
    }

    [Fact]
    public void XmlRoundTripsAndRefusesADoctype()
    {
      var manager = new SaveManager(new StringSaveStrategy(), new XmlSerializer());
      var text = manager.ToString(Game);
      Assert.Equivalent(Game, manager.Load<SaveGame>(text));
      // A doctype goes before the root element; the test expects an InvalidOperationException
      // wrapping an XmlException.
      var withDoctype = text.Replace("<SaveGame", "<!DOCTYPE SaveGame []><SaveGame");
      var e = Assert.Throws<InvalidOperationException>(() => manager.Load<SaveGame>(withDoctype));
      Assert.IsType<XmlException>(e.InnerException);
    }

    [Fact]
    public void GZipStoresNonAsciiTextAsBase64()
    {
      var manager = new SaveManager(new StringSaveStrategy(), new XmlSerializer(), new ITextFilter[] { new GZipFilter() });
      var text = manager.ToString(Game);
      // FromBase64String throws on text that is not base64, so this line alone is the check.
      Convert.FromBase64String(text);
      Assert.Equivalent(Game, manager.Load<SaveGame>(text));
    }

    [Fact]
    public void FiltersAreRevertedInReverseOrder()
    {
      // Apply runs gzip, then the prefix, giving "#" plus base64; the prefix must come off first,
      // since '#' would break base64 decoding.
      var manager = new SaveManager(new StringSaveStrategy(), new JSONSerializer(), new ITextFilter[] { new GZipFilter(), new PrefixFilter() });
      Assert.Equivalent(Game, manager.Load<SaveGame>(manager.ToString(Game)));
    }

    [Fact]
    public void GZipDropsAnOddLastByte()
    {
      var compressed = new MemoryStream();
      // Disposing the stream writes the gzip trailer before ToArray reads the bytes.
      using (var gzip = new GZipStream(compressed, CompressionLevel.Optimal))
        gzip.Write(new byte[] { 0x41, 0, 0x42 });
      // The expected "A" is 0x41, 0 read as one UTF-16 little-endian character; the lone 0x42 has
      // no partner byte.
      Assert.Equal("A", new GZipFilter().Revert(Convert.ToBase64String(compressed.ToArray())));
    }

    /// <summary>
    /// Revert assumes the text starts with the one-character prefix.
    /// </summary>
    private class PrefixFilter : ITextFilter
    {
      public string Apply(string text) => "#" + text;

      public string Revert(string text) => text.Substring(1);
    }
  }
}
