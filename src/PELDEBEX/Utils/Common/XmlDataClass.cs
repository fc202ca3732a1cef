using System.IO;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Common
{
  public static class XmlDataClass
  {
    public static T FromXml<T>(string xml)
    {
      using (StringReader reader = new StringReader(xml))
      {
        return (T) new XmlSerializer(typeof (T)).Deserialize(reader);
      }
    }

    /// <summary>
    /// Serializes through the object's own type, so a subclass keeps its own members.
    /// </summary>
    public static string ToXml(object value)
    {
      using (StringWriter writer = new StringWriter())
      {
        new XmlSerializer(value.GetType()).Serialize(writer, value);
        return writer.ToString();
      }
    }
  }
}
