/*
 * Writes the values of a list as child elements of a VS element and reads them back into a list.
 * Each child is named after the value type masked with TypeMask. It carries its value as text in
 * the HexaZarovane format in attribute V. DataFrom adds values until it meets a node whose name is
 * not that type name.
 */
using System;
using System.Windows;

namespace UniversalXmlV3.Values
{
    class DataValueListXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, UniversalDataV3.Values.DataValueListBase dataValueListBase)
        {
        }

        public static void DataTo(string directory, string fileName, System.Xml.XmlTextWriter xtw, UniversalDataV3.Values.DataValueListBase dataValueListBase, Constants.EnumStoreValuesType storeValuesType)
        {
            xtw.WriteStartElement("VS");
            for (int i = 0; i < dataValueListBase.ValueCount; i++)
            {
                string valueString = null;
                xtw.WriteStartElement((dataValueListBase.ValueType & UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.TypeMask).ToString());
                try
                {
                    // When ValueToString returns false, the child is written without a V
                    // attribute. An exception is shown in a message box, and the element is still
                    // closed, so the document stays well formed.
                    if (dataValueListBase.ValueToString(i, 
                        out valueString, UniversalDataV3.Convert.DataConvert.EnumStringFormat.HexaZarovane))
                    {
                        xtw.WriteAttributeString("V", valueString);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString(), "!!! DataValueListXml - ToXml !!!");
                }
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }

        public static void FromXml(System.Xml.XmlTextReader xtr, UniversalDataV3.Values.DataValueListBase dataValueListBase)
        {
        }

        public static void DataFrom(string directory, string fileName, System.Xml.XmlTextReader xtr, UniversalDataV3.Values.DataValueListBase dataValueListBase)
        {
            xtr.Read();
            // The first node read must be VS, otherwise nothing is added.
            if (xtr.Name != "VS")
            {
                return;
            }
            while (xtr.Read())
            {
                // Children carry only attributes and are written self-closing, so each Read lands
                // on the next child. The VS end tag, whatever follows an empty VS, or a whitespace
                // node has another name and ends the loop, so this relies on the reader not
                // reporting whitespace.
                if (xtr.Name != (dataValueListBase.DataValueType & UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.TypeMask).ToString())
                {
                    return;
                }
                string valueString = null;
                try
                {
                    valueString = xtr.GetAttribute("V", string.Empty);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString(), "!!! DataValueListXml - FromXml !!!");
                }
                // A missing V attribute gives null, which is passed on as is.
                dataValueListBase.ValueFromStringAdd(valueString, UniversalDataV3.Convert.DataConvert.EnumStringFormat.HexaZarovane);
            }
        }
    }
}
