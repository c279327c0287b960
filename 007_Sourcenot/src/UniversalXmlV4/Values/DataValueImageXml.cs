/*
 * Keeps an image value's bytes in a side file next to the XML. DataTo writes Value to fileName
 * plus .dat in the given directory, and DataFrom reads that same path back into Value. Both calls
 * need the same directory and file name.
 */
using System.IO;
using System.Windows;

using System.Xml;

using UniversalDataV4.Constants;
using UniversalDataV4.ValuesGraphics;

namespace UniversalXmlV4.Values
{
    /// <summary>
    /// Klasa obsługująca standardy XML dla objektu DataValueImage.
    /// </summary>
    internal class DataValueImageBytesXml
    {
        /* *******************************************************************
        * 
        * ToXml
        */

        public static void ToXml(XmlTextWriter xtw, DataValueImageBytes dataValueImageBytes)
        {
            return;
        }


        /* *******************************************************************
        * 
        * DataTo
        */
        public static void DataTo(string directory, string fileName, XmlTextWriter xtw, DataValueImageBytes dataValueImageBytes, Constants.EnumStoreValuesType storeValuesType)
        {
            // WriteAllBytes creates the file, or replaces one with the same name.
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(directory, fileName + ".dat"), dataValueImageBytes.Value);
        }


        /* *******************************************************************
        * 
        * FromXml
        */

        public static void FromXml(XmlTextReader xtr, DataValueImageBytes dataValueImageBytes)
        {
            return;
        }


        /* *******************************************************************
        * 
        * DataFrom
        */

        public static void DataFrom(string directory, string fileName, XmlTextReader xtr, DataValueImageBytes dataValueImageBytes)
        {
            string nameExt = System.IO.Path.Combine(directory, fileName + ".dat");
            // ReadAllBytes throws when the file is absent, so the side file must exist when the
            // XML is loaded.
            dataValueImageBytes.Value = System.IO.File.ReadAllBytes(nameExt);

        }

    }
}
