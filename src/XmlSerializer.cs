/*
 * Serializes objects to UTF-16 XML strings with System.Xml.Serialization; this class shares its
 * name with the framework serializer, so that one is fully qualified.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MimeDex.SaveStorage
{
  public class XmlSerializer : ISerializer
  {
    /// <summary>
    /// Builds a new settings object on each access: little-endian UTF-16 without a BOM, no
    /// indentation, and an XML declaration.
    /// </summary>
    public XmlWriterSettings DefaultSettings => new XmlWriterSettings
    {
      Encoding = new UnicodeEncoding(false, false),
      Indent = false,
      OmitXmlDeclaration = false
    };

    public T Deserialize<T>(string body)
    {
      var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
      var settings = new XmlReaderSettings();
      // Rejecting DTDs and using no resolver stops input from pulling in external entities.
      settings.DtdProcessing = DtdProcessing.Prohibit;
      settings.XmlResolver = null;

      using (var textReader = new StringReader(body))
      {
        using (var xmlReader = XmlReader.Create(textReader, settings))
        {
          return (T)serializer.Deserialize(xmlReader);
        }
      }
    }

    public string Serialize<T>(T o)
    {
      var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
      var settings = DefaultSettings;
      using (var textWriter = new StringWriter())
      {
        using (var xmlWriter = XmlWriter.Create(textWriter, settings))
        {
          serializer.Serialize(xmlWriter, o);
        }
        // The text is read after the inner using block, so the disposed XmlWriter has already
        // flushed everything.
        return textWriter.ToString();
      }
    }
  }
}
