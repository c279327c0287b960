/*
 * Writes and reads the size of a 2D matrix as attributes of the current XML element, and chooses
 * how its values are stored. DataTo records the storage form in ValForm, and DataFrom reads it
 * back to pick the matching reader. Both must therefore be called on the element that carries
 * these attributes.
 */
using System;
using System.Windows;

namespace UniversalXmlV3.Values
{
    partial class DataValueMatrixXml
    {
        const char valueSeparator = ';';

        public static void ToXml(System.Xml.XmlTextWriter xtw, UniversalDataV3.Values.DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            // SizeX is stored under Sy and SizeY under Sx. FromXml reads them the same way, so the
            // sizes round-trip.
            xtw.WriteAttributeString("Sy", dataValueMatrix2DBase.SizeX.ToString());
            xtw.WriteAttributeString("Sx", dataValueMatrix2DBase.SizeY.ToString());
        }

        public static void DataTo(string directory, string fileName, System.Xml.XmlTextWriter xtw, UniversalDataV3.Values.DataValueMatrix2DBase dataValueMatrix2DBase, Constants.EnumStoreValuesType storeValuesType)
        {
            // Attributes must be written before any child content of the element. ValForm holds
            // the enum name, such as ExtBin.
            xtw.WriteAttributeString("ValForm", storeValuesType.ToString());
            switch (storeValuesType)
            {
                // ExtBin and ExtTxt hand the values to ToBin and ToText, using the same directory
                // and fileName that DataFrom later passes to FromBin and FromText.
                case Constants.EnumStoreValuesType.ExtBin:
                    ToBin(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                    ToText(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.IntBase64:
                    break;
                case Constants.EnumStoreValuesType.IntHex:
                    break;
            }
        }

        public static void FromXml(System.Xml.XmlTextReader xtr, UniversalDataV3.Values.DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            string value = xtr.GetAttribute("Sy", "");
            // A missing or blank attribute leaves the size unchanged. A value that is not a number
            // or is above 65535 makes Parse throw.
            if ((value != null) && !string.IsNullOrWhiteSpace(value))
            {
                dataValueMatrix2DBase.SizeX = UInt16.Parse(value);
            }
            value = xtr.GetAttribute("Sx", "");
            if ((value != null) && !string.IsNullOrWhiteSpace(value))
            {
                dataValueMatrix2DBase.SizeY = UInt16.Parse(value);
            }
        }

        public static void DataFrom(string directory, string fileName, System.Xml.XmlTextReader xtr, UniversalDataV3.Values.DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            string valueForm = xtr.GetAttribute("ValForm", string.Empty);
            // A missing ValForm gives null and Enum.Parse throws. So does a name that is not in
            // EnumStoreValuesType.
            switch ((Constants.EnumStoreValuesType)Enum.Parse(typeof(Constants.EnumStoreValuesType), valueForm))
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    FromBin(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                    FromText(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.IntBase64:
                    break;
                case Constants.EnumStoreValuesType.IntHex:
                    break;
            }
        }
    }
}
