/*
 * Turns an object into an XML string using an XmlSerializer built for its runtime type; types the
 * serializer cannot handle raise an exception.
 */
using System.Xml.Serialization;
using System.IO;

namespace JCsvParseFieldNo.Services
{
    public static class HelperXML
    {
        public static string GetXMLFromList(object obj)
        {
            using (StringWriter stringwriter = new StringWriter())
            {
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringwriter, obj);
                return stringwriter.ToString();
            }
        }
    }
}
