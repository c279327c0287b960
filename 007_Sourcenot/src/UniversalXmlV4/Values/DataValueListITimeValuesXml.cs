/*
 * Converts the items of a DataValueItemsAnyValueBase list to and from XML. ToXml writes a VS
 * element with one child element per item, and FromXml reads such a block back, creating a new
 * item for each child and appending it with AddValue. The child tag is the enum name of
 * DataValueType masked with ListType. Both sides compute it the same way, so reading only matches
 * output written for the same list type. For most data types each item's named values become
 * attributes through ValueToString and are restored through ValueFromString. The number-field type
 * instead stores Number in T and its Int32 values as a comma-separated V, built in the shared
 * static StringBuilder sb.
 */
using System;
using System.Xml;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesItems;
using EnumDataValueType = UniversalDataV4.Constants.ConstantTypes.EnumDataValueType;

namespace UniversalXmlV4.Values
{
    /// <summary>
    /// Holds only static members; the one piece of state is the shared sb buffer used by ToXml's
    /// number-field branch.
    /// </summary>
    public class DataValueListITimeValuesXml
    {

        /* *******************************************************************
        * 
        * ToXml
        */

        public static void ToXml(System.Xml.XmlTextWriter xtw, DataValueItemsAnyValueBase dataValueItemsAnyValueBase)
        {
            // Every item is written inside this VS wrapper, and FromXml checks for this exact name
            // before reading anything.
            xtw.WriteStartElement("VS");

            // Reused for each index; ValueToBase assigns it through its out parameter on every
            // pass, so it never carries an item from one index to the next.
            ItemAnyValueBase item = null;

            // With a ValueCount of zero the loop is skipped and an empty VS element is written.
            for (Int32 k = 0; k < dataValueItemsAnyValueBase.ValueCount; k++)
            {
                dataValueItemsAnyValueBase.ValueToBase(k, out item);

                // Each DataType test below is a separate if rather than else-if. The cast in a
                // matching branch sits outside its try, so an item that is not of the expected
                // class throws out of ToXml.
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeTimeSpanValue)
                {
                    ItemTimeSpanValueBase itemTimeSpanValueBase = (ItemTimeSpanValueBase)item;
                    String value = null;

                    // Masking DataValueType with ListType keeps only the list bits, and their enum
                    // name becomes the child tag; FromXml builds the same string to recognise
                    // children.
                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    // The try covers only the attribute writing. On an exception the message box
                    // is shown and WriteEndElement still runs, so the element stays closed, though
                    // it may hold only some attributes.
                    try
                    {
                        foreach (String name in itemTimeSpanValueBase.ValueNames)
                        {
                            // Only names for which ValueToString returns true become attributes; a
                            // missing one is left at the fresh instance's value when FromXml reads
                            // the element back.
                            if (itemTimeSpanValueBase.ValueToString(name, out value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default))
                            {
                                xtw.WriteAttributeString(name, value);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are reported through a WPF message box rather than rethrown, so
                        // ToXml goes on with the next item.
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListITimeValuesXml (Primitive) - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypePoint3DValue)
                {
                    // Same attribute scheme as the time-span branch, but the item is cast to
                    // ItemTimeSpanPoint3DBase, matching the cast FromXml applies to its new
                    // instance.
                    ItemTimeSpanPoint3DBase itemTimeSpanValueBase = (ItemTimeSpanPoint3DBase)item;
                    String value = null;

                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    try
                    {
                        foreach (String name in itemTimeSpanValueBase.ValueNames)
                        {
                            if (itemTimeSpanValueBase.ValueToString(name, out value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default))
                            {
                                xtw.WriteAttributeString(name, value);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListITimeValuesXml (Point3D) - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeNameValue)
                {
                    // Name-value items follow the same pattern: one attribute per value name that
                    // converts to a string.
                    ItemNameValueBase itemNameValueBase = (ItemNameValueBase)item;

                    string value = null;

                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    try
                    {
                        foreach (String name in itemNameValueBase.ValueNames)
                        {
                            if (itemNameValueBase.ValueToString(name, out value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default))
                            {
                                xtw.WriteAttributeString(name, value);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListNameValuesXml - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }


                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberPrimitive)
                {
                    ItemNumberValueBase itemNumberValueBase = (ItemNumberValueBase)item;

                    string value = null;

                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    try
                    {
                        foreach (String name in itemNumberValueBase.ValueNames)
                        {
                            if (itemNumberValueBase.ValueToString(name, out value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default))
                            {
                                xtw.WriteAttributeString(name, value);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueItemsNumberValuesXml - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberPoint3D)
                {
                    // The Point3D number type is handled through ItemNumberValueBase, so its
                    // attributes come from that class's ValueNames.
                    ItemNumberValueBase itemNumberValueBase = (ItemNumberValueBase)item;
                    String value = null;

                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    try
                    {
                        foreach (String name in itemNumberValueBase.ValueNames)
                        {
                            if (itemNumberValueBase.ValueToString(name, out value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default))
                            {
                                xtw.WriteAttributeString(name, value);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueItemsNumberValuesXml - ToXml !!!");
                    }
                    xtw.WriteEndElement();
                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberField)
                {
                    #region DataType-Field
                    // Field items are written as two attributes instead of per-name values: T
                    // holds Number and V the comma-joined Int32 values. For Number 5 and values
                    // {3, 7, 12} this gives T="5" V="3,7,12".
                    ItemNumberFieldInt32 itemNumberFieldInt32 = (ItemNumberFieldInt32)item;

                    xtw.WriteStartElement((dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString());
                    xtw.WriteAttributeString("T", ((ItemNumberValueBase)itemNumberFieldInt32).Number.ToString());
                    // sb is static and shared by every call, so it must be cleared before each
                    // item or earlier values would be prepended.
                    sb.Clear();
                    foreach (int valued in ((ItemNumberFieldBase<Int32>)itemNumberFieldInt32).values)
                    {
                        // A comma goes before every value except the first, so no trailing
                        // separator is written; an empty values array gives V="".
                        if (sb.Length > 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(valued);
                    }
                    xtw.WriteAttributeString("V", sb.ToString());
                    xtw.WriteEndElement();

                    #endregion
                }

            }


            // Closes VS after all items; FromXml stops on this closing tag because its name is not
            // the child tag.
            xtw.WriteEndElement();


        }

        /* *******************************************************************
        * 
        * FromXml
        */
        static System.Text.StringBuilder sb = new System.Text.StringBuilder();

        /// <summary>
        /// Expects the reader to be positioned just before the VS element written by ToXml, and
        /// appends one new item per child element to dataValueItemsAnyValueBase without removing
        /// existing items.
        /// </summary>
        public static void FromXml(System.Xml.XmlTextReader xtr, DataValueItemsAnyValueBase dataValueItemsAnyValueBase)
        {
            // This first Read must land on VS; otherwise the method returns after consuming that
            // one node and adds nothing.
            xtr.Read();

            if (xtr.Name != "VS")
            {
                return;
            }

            // Each Read advances to the next node. Because ToXml writes attribute-only children,
            // consecutive child elements follow one another directly.
            while (xtr.Read())
            {
                // Any node whose name differs from the child tag ends reading, including the
                // closing VS tag, so on return the reader sits on that node.
                if (xtr.Name != (dataValueItemsAnyValueBase.DataValueType & EnumDataValueType.ListType).ToString())
                {
                    break;
                }

                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeTimeSpanValue)
                {
                    // GetInstance builds a fresh item for the list type; attributes are read while
                    // the reader is still on the child element node.
                    ItemTimeSpanValueBase itemTimeSpanValueBase = ItemTimeSpanValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    String value = null;
                    try
                    {
                        foreach (String name in itemTimeSpanValueBase.ValueNames)
                        {
                            // An empty namespace URI looks up the unqualified attribute written by
                            // ToXml; null means the attribute is absent.
                            value = xtr.GetAttribute(name, String.Empty);
                            // Absent, empty or whitespace-only attributes are skipped, leaving
                            // that value as GetInstance set it.
                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                                itemTimeSpanValueBase.ValueFromString(name, value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    // Placed after the catch, so an item whose parsing failed part way is still
                    // appended with the values read so far.
                    dataValueItemsAnyValueBase.AddValue(itemTimeSpanValueBase);

                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypePoint3DValue)
                {
                    // GetInstance returns an ItemTimeSpanValueBase, cast here to the Point3D
                    // subclass; a different runtime type throws outside the try.
                    ItemTimeSpanPoint3DBase itemTimeSpanValueBase = (ItemTimeSpanPoint3DBase)ItemTimeSpanValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    String value = null;

                    try
                    {
                        foreach (String name in itemTimeSpanValueBase.ValueNames)
                        {
                            value = xtr.GetAttribute(name, String.Empty);
                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                                itemTimeSpanValueBase.ValueFromString(name, value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemTimeSpanValueBase);

                }

                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeNameValue)
                {
                    ItemNameValueBase itemNameValueBase = ItemNameValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);

                    string value = null;

                    try
                    {
                        foreach (String name in itemNameValueBase.ValueNames)
                        {
                            value = xtr.GetAttribute(name, String.Empty);
                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                                itemNameValueBase.ValueFromString(name, value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueListITimeValuesXml - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNameValueBase);
                }

                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberPrimitive)
                {
                    // Same per-name parsing as the other branches, for primitive number items.
                    ItemNumberValueBase itemNumberValueBase = ItemNumberValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    string value = null;

                    try
                    {
                        foreach (String name in itemNumberValueBase.ValueNames)
                        {
                            value = xtr.GetAttribute(name, String.Empty);
                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                                itemNumberValueBase.ValueFromString(name, value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueItemNumberValues Primitive - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNumberValueBase);

                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberPoint3D)
                {
                    ItemNumberValueBase itemNumberValueBase = ItemNumberValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    String value = null;

                    try
                    {
                        foreach (String name in itemNumberValueBase.ValueNames)
                        {
                            value = xtr.GetAttribute(name, String.Empty);
                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                                itemNumberValueBase.ValueFromString(name, value, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Default);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Windows.MessageBox.Show(e.ToString(), "!!! DataValueItemNumberValues Point3D - FromXml !!!");
                    }
                    dataValueItemsAnyValueBase.AddValue(itemNumberValueBase);
                }
                if (dataValueItemsAnyValueBase.DataType == EnumDataValueType.DataTypeItemNumberField)
                {
                    // This branch has no try, so a missing T or V, or a non-numeric entry, throws
                    // out of FromXml.
                    ItemNumberFieldInt32 itemNumberFieldInt32 = (ItemNumberFieldInt32)ItemNumberValueBase.GetInstance(dataValueItemsAnyValueBase.DataValueType);
                    itemNumberFieldInt32.Number = Int64.Parse(xtr.GetAttribute("T"));
                    // RemoveEmptyEntries drops empty pieces, so "3,,7" yields {3, 7} and an empty
                    // V yields an empty array; the parsed array replaces values outright.
                    itemNumberFieldInt32.values = Array.ConvertAll(xtr.GetAttribute("V").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Int32.Parse);
                    dataValueItemsAnyValueBase.AddValue(itemNumberFieldInt32);
                }
            }


        }

    }
}
