/*
 * Writes list values as a VS element with one child per entry and reads them back in order. Each
 * child is named after the list's value type masked with DataMaskValues, and holds the entry's
 * text in a V attribute. ToXml and FromXml are empty; all of the work happens in DataTo and
 * DataFrom.
 */
using System;
using System.Windows;
using System.Xml;
using Convert = UniversalDataV4.Convert;
using UniversalDataV4.Values;
using static UniversalDataV4.Constants.ConstantTypes;

namespace UniversalXmlV4.Values
{
    internal class DataValueListXml
    {
        public static void ToXml(XmlTextWriter xtw, DataValueListBase dataValueListBase)
        {
        }
        public static void DataTo(string directory, string fileName, XmlTextWriter xtw, DataValueListBase dataValueListBase
          , Constants.EnumStoreValuesType storeValuesType)
        {
            xtw.WriteStartElement("VS");
            for (int index = 0; index < dataValueListBase.ValueCount; index++)
            {
                string value = null;
                xtw.WriteStartElement((dataValueListBase.ValueType & EnumDataValueType.DataMaskValues).ToString());
                try
                {
                    // When ValueToString returns false, the element is written without a V
                    // attribute. A conversion exception is shown in a message box and the empty
                    // element is still written, so the number of elements stays equal to
                    // ValueCount.
                    if (dataValueListBase.ValueToString(index, out value,
                      Convert.DataConvert.EnumStringFormat.DTC))
                        xtw.WriteAttributeString("V", value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "!!! DataValueListXml - ToXml !!!");
                }
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }
        public static void FromXml(XmlTextReader xtr, DataValueListBase dataValueListBase)
        {
        }
        public static void DataFrom(string directory, string fileName, XmlTextReader xtr, DataValueListBase dataValueListBase)
        {
            // A single Read must land on VS; if it does not, nothing is read.
            xtr.Read();
            if (xtr.Name != "VS") return;
            while (xtr.Read())
            {
                // The loop stops at the first node whose name is not the element type name,
                // normally the closing VS tag.
                if (xtr.Name != (dataValueListBase.DataValueType & EnumDataValueType.DataMaskValues).ToString())
                    break;
                string xmlValue = null;
                try
                {
                    // A missing V attribute yields null, which is still passed on to
                    // ValueFromStringAdd.
                    xmlValue = xtr.GetAttribute("V", string.Empty);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "!!! DataValueListXml - FromXml !!!");
                }
                dataValueListBase.ValueFromStringAdd(xmlValue,
                  Convert.DataConvert.EnumStringFormat.DTC);
            }
        }
    }
}
