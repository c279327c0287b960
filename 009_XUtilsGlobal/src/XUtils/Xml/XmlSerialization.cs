/*
 * Wraps XmlSerializer to read a T from an XML string or a UTF-8 file and to write a T to a file;
 * each call builds a new serializer for T.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace XUtils.Xml
{
    public static class XmlSerialization
    {
        public enum EnumParams
        {
            None,
        }

        // XML text to class
        public static T XmlStringToClass<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        // XML file to class
        public static T XmlFileToClass<T>(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        // class to XML file (overwrites it)
        public static void ClassToXmlFile<T>(T data, string fileName, EnumParams p = EnumParams.None)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The false argument overwrites an existing file instead of appending, and disposing
            // the writer flushes and closes the file before the method returns.
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                serializer.Serialize(writer, data);
            }
        }
    }
}
