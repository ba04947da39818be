/*
 * Deserializes XML into an object of type T with XmlSerializer, either from an XmlDocument already
 * loaded, as an extension method, or from a file path.
 */
using Common;
using IRepository;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace DataModel
{
    public static class XmlDataClass
    {
        public static T Deserialize<T>(this XmlDocument document) where T : class
        {
            var reader = new XmlNodeReader(document);
            var serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(reader);
        }

        public static T ConvertXmlToObject<T>(string fileName)
        {
            // The file is closed after deserializing even if it throws, and XML that does not
            // match T throws an InvalidOperationException.
            using (var sr = new StreamReader(fileName))
            {
                var xsSubmit = new XmlSerializer(typeof(T));
                return (T)xsSubmit.Deserialize(sr);
            }
        }
    }
}
