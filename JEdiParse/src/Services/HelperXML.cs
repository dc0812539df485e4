using System;
using System.IO;
using System.Xml.Serialization;


namespace JEdiParse.Services
{
    public static class HelperXML
    {
        /// <summary>
        /// Method that gets a Xml as a string from the provided object
        /// </summary>
        /// <param name="obj">Object to get the xml from</param>
        /// <returns>Xml as a string</returns>
        public static string GetXMLFromList(object obj)
        {
            using (var stringWriter = new StringWriter())
            {

                // The serializer is built from the runtime type of obj, so a null obj throws and
                // the type needs a public parameterless constructor.
                XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
                xmlSerializer.Serialize(stringWriter, obj);

                // StringWriter reports UTF-16, so the XML declaration names utf-16 regardless of
                // how the string is stored later.
                return stringWriter.ToString();
            }
        }
    }
}
