/*
 * Serializes an object into an XML string held in memory with XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace JBaseReader.Services
{
  public static class HelperXML
  {
    /// <summary>
    /// Get XML from Object
    /// </summary>
    public static string GetXMLFromList(Object obj)
    {
      using (var stringwriter = new System.IO.StringWriter())
      {
        // Uses the runtime type, so passing null throws here before anything is written.
        var serializer = new XmlSerializer(obj.GetType());
        serializer.Serialize(stringwriter, obj);
        return stringwriter.ToString();
      }
    }
  }
}
