/*
 * Handles the XML side of two-dimensional matrix values. Size attributes go on the value's
 * element, and a ValForm attribute names how the cells are stored. For the external binary and
 * text forms, work is handed to ToBin/ToText and FromBin/FromText of this partial class. For the
 * internal Base64 and hex forms, nothing is done here.
 */
using System;
using System.Xml;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Values
{
    internal partial class DataValueMatrixXml
    {
        private const char valueSeparator = ';';
        public static void ToXml(XmlTextWriter xtw, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            // SizeX is written under "Sy" and SizeY under "Sx". FromXml reads the same crossed
            // pairs, so the sizes round-trip only while both sides are kept paired this way.
            xtw.WriteAttributeString("Sy", dataValueMatrix2DBase.SizeX.ToString());
            xtw.WriteAttributeString("Sx", dataValueMatrix2DBase.SizeY.ToString());
        }
        public static void DataTo(string directory, string fileName, XmlTextWriter xtw
          , DataValueMatrix2DBase dataValueMatrix2DBase, Constants.EnumStoreValuesType storeValuesType)
        {
            // ValForm is written before the switch for every form, so DataFrom can choose the
            // matching reader.
            xtw.WriteAttributeString("ValForm", storeValuesType.ToString());
            switch (storeValuesType)
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    ToBin(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                    ToText(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.IntBase64:
                case Constants.EnumStoreValuesType.IntHex:
                default:
                    break;
            }
        }
        public static void FromXml(XmlTextReader xtr, DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            string attribute = xtr.GetAttribute("Sy", "");
            // A missing or blank attribute leaves the size unchanged; text that is not a ushort
            // throws.
            if ((attribute != null) && (!string.IsNullOrWhiteSpace(attribute)))
                dataValueMatrix2DBase.SizeX = ushort.Parse(attribute);
            attribute = xtr.GetAttribute("Sx", "");
            if ((attribute != null) && (!string.IsNullOrWhiteSpace(attribute)))
                dataValueMatrix2DBase.SizeY = ushort.Parse(attribute);
        }
        public static void DataFrom(string directory, string fileName, XmlTextReader xtr
          , DataValueMatrix2DBase dataValueMatrix2DBase)
        {
            string valuesForm = xtr.GetAttribute("ValForm", string.Empty);
            // Enum.Parse throws when ValForm is missing or names no EnumStoreValuesType member.
            switch ((Constants.EnumStoreValuesType)Enum.Parse(typeof(Constants.EnumStoreValuesType), valuesForm))
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    FromBin(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.ExtTxt:
                    FromText(directory, fileName, dataValueMatrix2DBase);
                    break;
                case Constants.EnumStoreValuesType.IntBase64:
                case Constants.EnumStoreValuesType.IntHex:
                default:
                    break;
            }
        }
    }
}
