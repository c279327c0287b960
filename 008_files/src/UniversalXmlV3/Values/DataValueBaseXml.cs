/*
 * Maps several kinds of data values to and from XML, with a matching static ToXml and FromXml pair
 * for each kind. ToXml writes attributes or child elements into whatever element the caller has
 * open, and FromXml expects the reader to be positioned on that same element. Header fields and
 * named scalars become optional attributes, item lists become a VS element with one child per
 * item, and line graphics become a Points element. Field, byte and bitmap values keep their
 * payload in a separate file named after the value. Failures inside the attribute loops of the
 * default and list mappers are shown in a message box rather than rethrown; the other mappers let
 * exceptions propagate.
 */
using System;
using System.Windows;

using System.Xml;
using System.IO;

using UniversalDataV3.Convert;
using UniversalDataV3.Constants;
using UniversalDataV3.Values;

using UniversalDataV3.ValuesItems;

using UniversalDataV3.ValuesGraphics;

namespace UniversalXmlV3.Values
{
    /// <summary>
    /// Header fields are written only when set and read back only when present and non-blank, so an
    /// absent attribute leaves the target's current value unchanged.
    /// </summary>
    class DataValueBaseXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueExtBase dataValueBase)
        {
            if (!string.IsNullOrWhiteSpace(dataValueBase.Name))
                xtw.WriteAttributeString("Name", dataValueBase.Name);
            if (dataValueBase.DateTimeXMLSpecified)
                xtw.WriteAttributeString("Time", dataValueBase.DateTime.ToString(UniversalXmlV3.Constants.dateTimeFormat));
            if (!string.IsNullOrWhiteSpace(dataValueBase.DescIdent))
                xtw.WriteAttributeString("DscId", dataValueBase.DescIdent);
            if (dataValueBase.ValidSpecified)
                xtw.WriteAttributeString("Valid", dataValueBase.Valid.ToString().ToLower());
        }
        /// <summary>
        /// ParseExact with a null provider uses the current culture, matching how ToXml formatted
        /// the time.
        /// </summary>
        public static void FromXml(XmlTextReader xtr, DataValueExtBase dataValueBase)
        {
            string localString;
            localString = xtr.GetAttribute("Name", "");
            if (localString != null && !string.IsNullOrWhiteSpace(localString))
                dataValueBase.Name = localString;
            localString = xtr.GetAttribute("Time", "");
            if (localString != null && !string.IsNullOrWhiteSpace(localString))
                dataValueBase.DateTime = DateTime.ParseExact(localString, UniversalXmlV3.Constants.dateTimeFormat, null);
            localString = xtr.GetAttribute("DscId", "");
            if (localString != null && !string.IsNullOrWhiteSpace(localString))
                dataValueBase.DescIdent = localString;
            localString = xtr.GetAttribute("Valid", "");
            if (localString != null && !string.IsNullOrWhiteSpace(localString))
                dataValueBase.Valid = bool.Parse(localString);
        }
    }

    /// <summary>
    /// Writes each named scalar of a value as an attribute with that name, asking the value itself
    /// for the names and the string conversions.
    /// </summary>
    class DataValueDefaultXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueExtBase dataValueExtBase)
        {
            string stringValue = null;

            try
            {

                foreach (string valueName in dataValueExtBase.ValueNames)
                {
                    // Names for which ValueToString returns false are skipped. Their attribute is
                    // then absent, and FromXml keeps the existing value.
                    if (dataValueExtBase.ValueToString(valueName, out stringValue, DataConvert.EnumStringFormat.Round))
                    {
                        xtw.WriteAttributeString(valueName, stringValue);
                    }
                }
            }
            catch (Exception ext)
            {
                // An exception stops the remaining names, shows a message box and returns
                // normally; attributes already written stay on the element.
                MessageBox.Show(ext.ToString(), "!!! DataValueDefaultXml - ToXml !!!");
            }
        }
        /// <summary>
        /// Restores only the attributes named by the value's own ValueNames; any other attributes
        /// on the element are ignored.
        /// </summary>
        public static void FromXml(XmlTextReader xtr, DataValueExtBase dataValueExtBase)
        {
            string stringValue = null;

            try
            {
                foreach (string valueName in dataValueExtBase.ValueNames)
                {
                    stringValue = xtr.GetAttribute(valueName, string.Empty);
                    // Blank or absent attributes are skipped, so the value's existing field is
                    // kept.
                    if (stringValue != null && !string.IsNullOrWhiteSpace(stringValue))
                    {
                        dataValueExtBase.ValueFromString(valueName, stringValue, DataConvert.EnumStringFormat.Round);
                    }
                }
            }
            catch (Exception ext)
            {
                MessageBox.Show(ext.ToString(), "!!! DataValueDefaultXml - FromXml !!!");
            }
        }
    }

    /// <summary>
    /// Writes list values as a VS element with one child per item. The branch is chosen by
    /// DataType, and both number list types share the ItemNumberValueBase branch. A DataType that
    /// matches no branch writes no child for that item.
    /// </summary>
    public class DataValueListITimeValuesXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueItemsAnyValueBase dataValueItemsAnyValueBase)
        {
            xtw.WriteStartElement("VS");
            for (int valInd = 0; valInd < dataValueItemsAnyValueBase.ValueCount; valInd++)
            {
                ItemAnyValueBase itemAnyValueBase = null;
                // ValueToBase hands back the item at valInd as the common base type. Each branch
                // casts it to the class its DataType implies, and a mismatch throws
                // InvalidCastException outside the try block.
                dataValueItemsAnyValueBase.ValueToBase(valInd, out itemAnyValueBase);

                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListTimeValues)
                {
                    ItemTimeSpanValueBase itemTimeSpanValueBase = (ItemTimeSpanValueBase)itemAnyValueBase;
                    string stringValue = null;
                    // The child element name is the GROUP bits of ValueType turned into their enum
                    // name. WriteEndElement comes after the catch, so the element is closed even
                    // when an attribute fails, which keeps the writer's nesting balanced.
                    xtw.WriteStartElement ((dataValueItemsAnyValueBase.ValueType & ConstantTypes.EnumDataValueType.GROUP).ToString());
                    try
                    {
                        foreach (string valueName in itemTimeSpanValueBase.ValueNames)
                        {
                            if (itemTimeSpanValueBase.ValueToString(valueName, out stringValue, DataConvert.EnumStringFormat.Round))
                            {
                                xtw.WriteAttributeString(valueName, stringValue);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListITimeValuesXml (Primitive) - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListTimeValuesPoint3D)
                {
                    ItemTimeSpanPoint3DBase itemTimeSpanPoint3DBase = (ItemTimeSpanPoint3DBase)itemAnyValueBase;
                    string stringValue = null;
                    xtw.WriteStartElement((dataValueItemsAnyValueBase.ValueType & ConstantTypes.EnumDataValueType.GROUP).ToString());
                    try
                    {
                        foreach (string valueName in itemTimeSpanPoint3DBase.ValueNames)
                        {
                            if (itemTimeSpanPoint3DBase.ValueToString(valueName, out stringValue, DataConvert.EnumStringFormat.Round))
                            {
                                xtw.WriteAttributeString(valueName, stringValue);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListITimeValuesXml (Point3D) - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNameValues)
                {
                    ItemNameValueBase itemNameValueBase = (ItemNameValueBase)itemAnyValueBase;
                    string stringValue = null;
                    xtw.WriteStartElement((dataValueItemsAnyValueBase.ValueType & ConstantTypes.EnumDataValueType.GROUP).ToString());
                    try
                    {
                        foreach (string valueName in itemNameValueBase.ValueNames)
                        {
                            if (itemNameValueBase.ValueToString(valueName, out stringValue, DataConvert.EnumStringFormat.Round))
                            {
                                xtw.WriteAttributeString(valueName, stringValue);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListNameValuesXml - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (   dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNumberValues
                    || dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNumberValuesPoint3D )
                {
                    ItemNumberValueBase itemNumberValueBase = (ItemNumberValueBase)itemAnyValueBase;
                    string stringValue = null;
                    xtw.WriteStartElement((dataValueItemsAnyValueBase.ValueType & ConstantTypes.EnumDataValueType.GROUP).ToString());
                    try
                    {
                        foreach (string valueName in itemNumberValueBase.ValueNames)
                        {
                            if (itemNumberValueBase.ValueToString(valueName, out stringValue, DataConvert.EnumStringFormat.Round))
                            {
                                xtw.WriteAttributeString(valueName, stringValue);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueItemsNumberValuesXml - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
            }
            xtw.WriteEndElement();

        }
        /// <summary>
        /// Must be called with the reader on the owning element; the first Read has to land on VS,
        /// or nothing is loaded.
        /// </summary>
        public static void FromXml(XmlTextReader xtr, DataValueItemsAnyValueBase dataValueItemsAnyValueBase)
        {
            xtr.Read();
            if (xtr.Name != "VS")
                return;
            // Each Read moves to the next item element. The first node whose name differs from the
            // GROUP bits of DataValueType, normally the closing VS tag, ends the loop.
            while (xtr.Read())
            {
                if (xtr.Name != (dataValueItemsAnyValueBase.DataValueType & ConstantTypes.EnumDataValueType.GROUP).ToString())
                    break;

                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListTimeValues)
                {
                    // Each item is created fresh from DataValueType, so attributes absent from the
                    // element keep whatever GetInstance initialised.
                    ItemTimeSpanValueBase itemTimeSpanValueBase = ItemTimeSpanValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string valueString = null;

                    try
                    {
                        foreach (string valueName in itemTimeSpanValueBase.ValueNames)
                        {
                            valueString = xtr.GetAttribute(valueName, string.Empty);
                            if (valueString != null && !string.IsNullOrWhiteSpace(valueString))
                            {
                                itemTimeSpanValueBase.ValueFromString(valueName, valueString, DataConvert.EnumStringFormat.Round);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    // The item is added even when the try block failed part-way, so a partly
                    // filled item still enters the list.
                    dataValueItemsAnyValueBase.AddValue(itemTimeSpanValueBase);
                }
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListTimeValuesPoint3D)
                {
                    // This cast requires ItemTimeSpanValueBase.GetInstance to return an
                    // ItemTimeSpanPoint3DBase for this DataValueType; otherwise it throws before
                    // the try block is reached.
                    ItemTimeSpanPoint3DBase itemTimeSpanPoint3DBase = (ItemTimeSpanPoint3DBase)ItemTimeSpanValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string valueString = null;

                    try
                    {
                        foreach (string valueName in itemTimeSpanPoint3DBase.ValueNames)
                        {
                            valueString = xtr.GetAttribute(valueName, string.Empty);
                            if (valueString != null && !string.IsNullOrWhiteSpace(valueString))
                            {
                                itemTimeSpanPoint3DBase.ValueFromString(valueName, valueString, DataConvert.EnumStringFormat.Round);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemTimeSpanPoint3DBase);
                }
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNameValues)
                {
                    ItemNameValueBase itemNameValueBase = ItemNameValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string valueString = null;

                    try
                    {
                        foreach (string valueName in itemNameValueBase.ValueNames)
                        {
                            valueString = xtr.GetAttribute(valueName, string.Empty);
                            if (valueString != null && !string.IsNullOrWhiteSpace(valueString))
                            {
                                itemNameValueBase.ValueFromString(valueName, valueString, DataConvert.EnumStringFormat.Round);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNameValueBase);
                }
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNumberValues)
                {
                    ItemNumberValueBase itemNumberValueBase = ItemNumberValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string valueString = null;

                    try
                    {
                        foreach (string valueName in itemNumberValueBase.ValueNames)
                        {
                            valueString = xtr.GetAttribute(valueName, string.Empty);
                            if (valueString != null && !string.IsNullOrWhiteSpace(valueString))
                            {
                                itemNumberValueBase.ValueFromString(valueName, valueString, DataConvert.EnumStringFormat.Round);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueItemNumberValues Primitive - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNumberValueBase);
                }
                // Point3D number lists follow the same ItemNumberValueBase path as plain number
                // lists and differ only in the message title.
                if (dataValueItemsAnyValueBase.DataType == ConstantTypes.EnumDataValueType.ListNumberValuesPoint3D)
                {
                    ItemNumberValueBase itemNumberValueBase = ItemNumberValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string valueString = null;

                    try
                    {
                        foreach (string valueName in itemNumberValueBase.ValueNames)
                        {
                            valueString = xtr.GetAttribute(valueName, string.Empty);
                            if (valueString != null && !string.IsNullOrWhiteSpace(valueString))
                            {
                                itemNumberValueBase.ValueFromString(valueName, valueString, DataConvert.EnumStringFormat.Round);
                            }
                        }
                    }
                    catch (Exception ext)
                    {
                        MessageBox.Show(ext.ToString(), "!!! DataValueItemNumberValues Point3D - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNumberValueBase);
                }
            }
        }
    }

    /// <summary>
    /// Only values whose GROUP bits equal Lines are handled; any other graphics value writes and
    /// reads nothing.
    /// </summary>
    class DataValueGraphicsXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueGraphicsBase dataValueGraphicsBase)
        {
            ConstantTypes.EnumDataValueType dataValueGroupType = (dataValueGraphicsBase.DataValueType & ConstantTypes.EnumDataValueType.GROUP);

            if (dataValueGroupType != ConstantTypes.EnumDataValueType.Lines)
                return;
            DataValueGraphicsLines dataValueGraphicsLines = (DataValueGraphicsLines)dataValueGraphicsBase;

            xtw.WriteStartElement("Points");
            foreach (DataValueGraphicsHelpPoint dataValueGraphicsHelpPoint in dataValueGraphicsLines.All)
            {
                xtw.WriteStartElement("Point");
                // X and Y are formatted with the current culture, and FromXml parses them with the
                // current culture too. The decimal separator therefore follows the machine's
                // settings, not cultureInfoDefault.
                xtw.WriteAttributeString("X", dataValueGraphicsHelpPoint.x.ToString());
                xtw.WriteAttributeString("Y", dataValueGraphicsHelpPoint.y.ToString());
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }
        public static void FromXml(XmlTextReader xtr, DataValueGraphicsBase dataValueGraphicsBase)
        {
            ConstantTypes.EnumDataValueType dataValueGroupType = (dataValueGraphicsBase.DataValueType & ConstantTypes.EnumDataValueType.GROUP);

            if (dataValueGroupType != ConstantTypes.EnumDataValueType.Lines)
                return;
            DataValueGraphicsLines dataValueGraphicsLines = (DataValueGraphicsLines)dataValueGraphicsBase;

            // Reads node by node until it reaches the Points end tag or an empty Points element;
            // without either, reading runs to the end of the document.
            while (xtr.Read())
            {
                if (xtr.Name == "Points" && (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement))
                    break;
                if (xtr.Name == "Point")
                {
                    DataValueGraphicsHelpPoint dataValueGraphicsHelpPoint = new DataValueGraphicsHelpPoint ();
                    // Walks the Point's attributes: X and Y set the coordinates and any other
                    // attribute is ignored. An absent coordinate keeps its value from the new
                    // DataValueGraphicsHelpPoint.
                    while (xtr.MoveToNextAttribute())
                    {
                        switch (xtr.Name)
                        {
                            case "X":
                                dataValueGraphicsHelpPoint.x = float.Parse (xtr.Value);
                                break;
                            case "Y":
                                dataValueGraphicsHelpPoint.y = float.Parse (xtr.Value);
                                break;
                        }
                    }
                    // Points are added in document order, so the line keeps the order in which
                    // ToXml wrote them.
                    dataValueGraphicsLines.Add (dataValueGraphicsHelpPoint);
                }
            }
        }
    }
    partial class DataValueFieldXml
    {
        /// <summary>
        /// Only the element count goes into the XML here; DataTo handles the data itself.
        /// </summary>
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueFieldBase dataValueFieldBase)
        {
            xtw.WriteAttributeString("ValCount", dataValueFieldBase.ValueCount.ToString());
        }
        public static void DataTo(string directory, string fileName, System.Xml.XmlTextWriter xtw, DataValueFieldBase dataValueFieldBase, Constants.EnumStoreValuesType storeValuesType)
        {
            xtw.WriteAttributeString("ValForm", storeValuesType.ToString());
            // The form name is recorded for every storeValuesType, but only ExtBin stores data;
            // any other form yields the attribute with nothing stored.
            switch (storeValuesType)
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    ToBin (directory, fileName, dataValueFieldBase);
                    break;
            }
        }
        public static void FromXml(XmlTextReader xtr, DataValueFieldBase dataValueFieldBase)
        {
            string localString = xtr.GetAttribute("ValCount", "");
            // Creates the field with the stored count; if ValCount is absent, int.Parse throws.
            dataValueFieldBase.CreateField (int.Parse (localString));
        }
        public static void DataFrom(string directory, string fileName, System.Xml.XmlTextReader xtr, DataValueFieldBase dataValueFieldBase)
        {
            string localString = xtr.GetAttribute("ValForm", "");
            // Enum.Parse throws if ValForm is absent or holds a name that is not in
            // EnumStoreValuesType.
            Constants.EnumStoreValuesType storeValuesType = (Constants.EnumStoreValuesType)Enum.Parse(typeof(Constants.EnumStoreValuesType), localString);
            switch (storeValuesType)
            {
                case Constants.EnumStoreValuesType.ExtBin:
                    // ExtBin reads the data back through FromBin; any other form loads nothing
                    // here.
                    FromBin (directory, fileName, dataValueFieldBase);
                    break;
            }
        }
    }
    /// <summary>
    /// Keeps image bytes outside the XML. ToXml and FromXml write and read nothing, while DataTo
    /// and DataFrom move the raw bytes to and from directory/fileName.dat, whatever storeValuesType
    /// says.
    /// </summary>
    class DataValueImageBytesXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueImageBytes dataValueImageBytes)
        {
        }
        public static void DataTo(string directory, string fileName, System.Xml.XmlTextWriter xtw, DataValueImageBytes dataValueImageBytes, Constants.EnumStoreValuesType storeValuesType)
        {
            string valueFileName = Path.Combine(directory, fileName + ".dat");
            // WriteAllBytes replaces any existing file with the same name.
            File.WriteAllBytes(valueFileName, dataValueImageBytes.Value);
        }
        public static void FromXml(XmlTextReader xtr, DataValueImageBytes dataValueImageBytes)
        {
        }
        public static void DataFrom(string directory, string fileName, System.Xml.XmlTextReader xtr, DataValueImageBytes dataValueImageBytes)
        {
            string valueFileName = Path.Combine(directory, fileName + ".dat");
            // If the .dat file does not exist, ReadAllBytes throws and Value keeps its previous
            // contents.
            dataValueImageBytes.Value = File.ReadAllBytes(valueFileName);
        }
    }
    /// <summary>
    /// Works like the byte image mapper, except that the bitmap is converted to bytes with
    /// DataConvert.BitmapImageToBytes before writing and rebuilt with BytesToBitmapImage after
    /// reading.
    /// </summary>
    class DataValueBitmapImageXml
    {
        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueBitmapImage dataValueBitmapImage)
        {
        }
        public static void DataTo(string directory, string fileName, System.Xml.XmlTextWriter xtw, DataValueBitmapImage dataValueBitmapImage, Constants.EnumStoreValuesType storeValuesType)
        {
            string valueFileName = Path.Combine(directory, fileName + ".dat");
            File.WriteAllBytes(valueFileName, DataConvert.BitmapImageToBytes(dataValueBitmapImage.Value));
        }
        public static void FromXml(XmlTextReader xtr, DataValueBitmapImage dataValueBitmapImage)
        {
        }
        public static void DataFrom(string directory, string fileName, System.Xml.XmlTextReader xtr, DataValueBitmapImage dataValueBitmapImage)
        {
            string valueFileName = Path.Combine(directory, fileName + ".dat");
            dataValueBitmapImage.Value = DataConvert.BytesToBitmapImage(File.ReadAllBytes(valueFileName));
        }
    }
}
