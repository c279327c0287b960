/*
 * Writes and reads a collection of numbered or unnumbered items whose values are Int32 or Double
 * arrays. ToXml puts the collection's settings as attributes on the element the caller has open.
 * It then adds an Items child with one attribute-only element per item, which carries an optional
 * N number and the values joined by commas in V. FromXml reads the settings back, builds each item
 * through DataValueUni.GetInstanceItemUni and adds it with AddValueUni. Both sides use
 * cultureInfoDefault for Double text.
 */
using System;
using System.Xml;

using UniversalDataV4.Constants;

namespace UniversalDataV4.ValuesItemsUni
{

    public class DataValuesNumberUniXml
    {
        /* *******************************************************************
        * 
        * ToXml
        */

        public static void ToXml(XmlTextWriter xtw, DataValueItemsUniBase dataValueItemsUniBase)
        {
            // These attributes must be written before WriteStartElement below, since an XmlWriter
            // accepts attributes only while the caller's start tag is still open.
            xtw.WriteAttributeString("ItemsClassName", dataValueItemsUniBase.ItemsClassName);
            xtw.WriteAttributeString("ItemClassName", dataValueItemsUniBase.ItemClassName);

            xtw.WriteAttributeString("ItemClassIndex", dataValueItemsUniBase.ItemClassIndex.ToString());
            xtw.WriteAttributeString("ItemValueType", dataValueItemsUniBase.ItemValueType.ToString());
            xtw.WriteAttributeString("ItemValueCount", dataValueItemsUniBase.ItemValueCount.ToString());
            xtw.WriteAttributeString("ItemValueDest", dataValueItemsUniBase.ItemValueDest.ToString());

            #region Nazwa elementu (Itm...)

            // Item element name: Itm, then Num for numbered items, then I32 or Dbl. For example, a
            // numbered Double collection gives ItmNumDbl and an unnumbered Int32 one gives ItmI32.
            var sIdentFmt = new System.Text.StringBuilder();
            sIdentFmt.Append("Itm");
            if (dataValueItemsUniBase.ItemClassIndex == Constants.Constants.EnumIndexType.Number)
            {
                sIdentFmt.Append("Num");
            }
            switch (dataValueItemsUniBase.ItemValueType)
            {
                case Constants.Constants.EnumValueType.Int32:
                    sIdentFmt.Append("I32");
                    break;
                case Constants.Constants.EnumValueType.Double:
                    sIdentFmt.Append("Dbl");
                    break;
                default:
                    break;
            }

            #endregion

            xtw.WriteStartElement("Items");

            object values = null;
            // ItemValueDest sets the fixed-point digits for Double values: with 3 the format is
            // F3, so 2.5 is written as 2.500.
            string valueFmt = "F" + dataValueItemsUniBase.ItemValueDest;
            var sb = new System.Text.StringBuilder();

            foreach (var item in dataValueItemsUniBase.ValuesBase)
            {
                values = item.Values;
                sb.Clear();

                xtw.WriteStartElement(sIdentFmt.ToString());

                if (dataValueItemsUniBase.ItemClassIndex == Constants.Constants.EnumIndexType.Number)
                {
                    xtw.WriteAttributeString("N", ((ItemNumberUniBase)item).Number.ToString());
                }
                switch (dataValueItemsUniBase.ItemValueType)
                {
                    case Constants.Constants.EnumValueType.Int32:
                        foreach (var value in (int[])values)
                        {
                            sb.Append(value.ToString()).Append(",");
                        }
                        break;
                    case Constants.Constants.EnumValueType.Double:
                        foreach (var value in (double[])values)
                        {
                            // cultureInfoDefault uses '.' as the decimal separator, so no value
                            // text contains a comma that would clash with the list separator.
                            sb.Append(value.ToString(valueFmt, UniversalXmlV4.Constants.cultureInfoDefault)).Append(",");
                        }
                        break;
                    default:
                        break;
                }
                /* Usuń przecinek z końca sb */
                if (sb.Length > 1)
                {
                    sb.Length--;
                }
                // For values 1, 2, 3 the text 1,2,3, is trimmed to 1,2,3. An empty array leaves sb
                // empty, so V is written as an empty string.
                xtw.WriteAttributeString("V", sb.ToString());

                xtw.WriteEndElement();

            }

            xtw.WriteEndElement();
        }

        /* *******************************************************************
        * 
        * FromXml
        */

        public static void FromXml(XmlTextReader xtr, DataValueItemsUniBase dataValueItemsUniBase)
        {
            // The reader must still be on the element ToXml wrote the attributes to. Enum.Parse
            // and Int32.Parse throw if an attribute is missing or unreadable.
            dataValueItemsUniBase.ItemsClassName = xtr.GetAttribute("ItemsClassName", "");
            dataValueItemsUniBase.ItemClassName = xtr.GetAttribute("ItemClassName", "");

            dataValueItemsUniBase.ItemClassIndex = (Constants.Constants.EnumIndexType)Enum.Parse(typeof(Constants.Constants.EnumIndexType), xtr.GetAttribute("ItemClassIndex", ""));
            dataValueItemsUniBase.ItemValueType = (Constants.Constants.EnumValueType)Enum.Parse(typeof(Constants.Constants.EnumValueType), xtr.GetAttribute("ItemValueType", ""));
            dataValueItemsUniBase.ItemValueCount = Int32.Parse(xtr.GetAttribute("ItemValueCount"));
            dataValueItemsUniBase.ItemValueDest = Int32.Parse(xtr.GetAttribute("ItemValueDest"));

            // Moves past the parent's start tag. If the next node is not Items, no items are read.
            xtr.Read();

            if (xtr.Name != "Items")
            {
                return;
            }

            // Each Itm element becomes one item. The first node with another name, normally the
            // Items end tag, ends the loop.
            while (xtr.Read())
            {
                if (xtr.Name.StartsWith("Itm"))
                {
                    ItemUniBase itemNumber = null;

                    // Collections whose class name contains Default create items with
                    // ItemValueCount as the size argument; all others pass 0.
                    if (dataValueItemsUniBase.ItemsClassName.Contains("Default"))
                    {
                        itemNumber = DataValueUni.GetInstanceItemUni(dataValueItemsUniBase.ItemClassName, String.Empty, dataValueItemsUniBase.ItemValueCount);
                    }
                    else
                    {
                        itemNumber = DataValueUni.GetInstanceItemUni(dataValueItemsUniBase.ItemClassName, String.Empty, 0);
                    }
                    if (dataValueItemsUniBase.ItemClassIndex == Constants.Constants.EnumIndexType.Number)
                    {
                        string sNumber = xtr.GetAttribute("N", String.Empty);
                        ((ItemNumberUniBase)itemNumber).Number = Int64.Parse(sNumber);
                    }

                    // Each comma-separated part goes into Values at the same index, as Int32 or
                    // otherwise as Double. Values must have at least as many slots as there are
                    // parts, or the assignment throws.
                    string[] @values = xtr.GetAttribute("V", String.Empty).Split(','); 

                    for (int i = 0; i < @values.Length; i++)
                    {
                        if (dataValueItemsUniBase.ItemValueType == Constants.Constants.EnumValueType.Int32)
                            ((Int32[])itemNumber.Values)[i] = Int32.Parse(@values[i]);
                        else
                            ((Double[])itemNumber.Values)[i] = Double.Parse(@values[i], UniversalXmlV4.Constants.cultureInfoDefault);
                    }
                    dataValueItemsUniBase.AddValueUni(itemNumber);

                }
                else
                {
                    break;
                }
            }


        }



    }
}
