/*
 * Keeps a bitmap image value outside the XML, as bytes in "<fileName>.dat" next to it; the ToXml
 * and FromXml hooks write and read nothing. The bytes are whatever DataConvert.BitmapImageToBytes
 * produces, and DataFrom must turn them back with BytesToBitmapImage.
 */
using System;
using System.IO;
using System.Xml;
using Convert = UniversalDataV4.Convert;
using UniversalDataV4.ValuesGraphics;

namespace UniversalXmlV4.Values
{
    internal class DataValueBitmapImageXml
    {
        public static void ToXml(XmlTextWriter xtw, DataValueBitmapImage dataValueBitmapImage)
        {
        }
        public static void DataTo(string directory, string fileName, XmlTextWriter xtw, DataValueBitmapImage dataValueBitmapImage
          , Constants.EnumStoreValuesType storeValuesType)
        {
            // WriteAllBytes replaces any existing .dat file of the same name.
            File.WriteAllBytes(Path.Combine(directory, fileName + ".dat"), Convert.DataConvert.BitmapImageToBytes(dataValueBitmapImage.Value));
        }
        public static void FromXml(XmlTextReader xtr, DataValueBitmapImage dataValueBitmapImage)
        {
        }
        public static void DataFrom(string directory, string fileName, XmlTextReader xtr, DataValueBitmapImage dataValueBitmapImage)
        {
                string dataFileName = Path.Combine(directory, (fileName + ".dat"));
                // If the .dat file is missing, ReadAllBytes throws FileNotFoundException.
                dataValueBitmapImage.Value = Convert.DataConvert.BytesToBitmapImage(File.ReadAllBytes(dataFileName));
        }
    }
}
