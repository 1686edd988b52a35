/*
 * Compresses text for storage and restores it. Apply turns the string's raw UTF-16 code units into
 * bytes, gzips them and Base64-encodes the result so it stays text; Revert undoes those three
 * steps in reverse order.
 */
using System;
using System.IO;
using Unity.IO.Compression;

namespace MimeDex.SaveStorage
{
  public class GZipFilter : ITextFilter
  {
    private static byte[] Base64Decode(string encodedData)
    {
      return Convert.FromBase64String(encodedData);
    }

    private static string Base64Encode(byte[] data)
    {
      if (data == null)
        throw new ArgumentNullException(nameof(data));
      return Convert.ToBase64String(data);
    }

    private static byte[] GetBytes(string str)
    {
      // Two bytes per char in machine byte order, so "ab" becomes 4 bytes; no text encoding is
      // applied.
      var bytes = new byte[str.Length * sizeof(char)];
      Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
      return bytes;
    }

    private static string GetString(byte[] bytes)
    {
      // Integer division pairs bytes back into chars and drops a trailing odd byte.
      var chars = new char[bytes.Length / sizeof(char)];
      Buffer.BlockCopy(bytes, 0, chars, 0, chars.Length * sizeof(char));
      return new string(chars);
    }

    public string Apply(string text)
    {
      var toBeEncoded = GetBytes(text);
      using (var output = new MemoryStream())
      {
        using (var stream = new GZipStream(output, CompressionMode.Compress))
        {
          stream.Write(toBeEncoded, 0, toBeEncoded.Length);
          // Closing the gzip stream writes its final block and footer, and ToArray still works on
          // the closed MemoryStream.
          stream.Close();
          return Base64Encode(output.ToArray());
        }
      }
    }

    public string Revert(string text)
    {
      using (var stream = new MemoryStream(Base64Decode(text)))
      {
        using (var gZipStream = new GZipStream(stream, CompressionMode.Decompress))
        {
          using (var output = new MemoryStream())
          {
            var buffer = new byte[4096];
            int read;
            while ((read = gZipStream.Read(buffer, 0, buffer.Length)) > 0)
              output.Write(buffer, 0, read);
            return GetString(output.ToArray());
          }
        }
      }
    }
  }
}
