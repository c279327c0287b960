/*
 * Serializes a collection of numbered items to XML and reads it back. ToXml expects the caller to
 * have opened the owning element. It puts six descriptor attributes on that element, then writes
 * an Items child with one element per item, holding the item number in N and its values joined by
 * commas in V. FromXml must be called with the reader on that same owning element. It restores the
 * descriptors first, because they choose the item class, the array type and the array length used
 * to rebuild each item. Doubles are written and parsed with
 * UniversalXmlV3.Constants.cultureInfoDefault, so both sides use '.' as the decimal separator.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows;

using UniversalDataV4.Constants;
using UniversalDataV4.ValuesItems;

namespace UniversalDataV4.ValuesItems
{
    public class DataValuesNumberUniXml
    {
        public static void ToXml(XmlTextWriter xtw, DataValueItemsUniBase dataValueItemsUniBase)
        {
            // These attributes go on the element that is currently open, so they must be written
            // before any child element starts. FromXml reads them back under the same names.
            xtw.WriteAttributeString("ItemsClassName", dataValueItemsUniBase.ItemsClassName);
            xtw.WriteAttributeString("ItemClassName", dataValueItemsUniBase.ItemClassName);
            xtw.WriteAttributeString("ItemClassIndex", dataValueItemsUniBase.ItemClassIndex.ToString());
            xtw.WriteAttributeString("ItemValueType", dataValueItemsUniBase.ItemValueType.ToString());
            xtw.WriteAttributeString("ItemValueCount", dataValueItemsUniBase.ItemValueCount.ToString());
            xtw.WriteAttributeString("ItemValueDest", dataValueItemsUniBase.ItemValueDest.ToString());

            // Builds the item element name from the index kind and the value type. NONE with
            // DOUBLE gives 'ItmNumDbl', and NONE with INT32 gives 'ItmNumI32'. Any other
            // combination adds nothing for the unmatched part, which gives a shorter name; FromXml
            // only checks for the 'Itm' prefix.
            StringBuilder writeString = new StringBuilder();
            writeString.Append("Itm");
            switch (dataValueItemsUniBase.ItemClassIndex)
            {
                case Constants.Constants.EnumIndexType.NONE:
                    writeString.Append("Num");
                    break;
            }
            switch (dataValueItemsUniBase.ItemValueType)
            {
                case Constants.Constants.EnumValueType.INT32:
                    writeString.Append("I32");
                    break;
                case Constants.Constants.EnumValueType.DOUBLE:
                    writeString.Append("Dbl");
                    break;
            }

            xtw.WriteStartElement("Items");
            ItemUniBase[] listItemsUni = dataValueItemsUniBase.ValuesBase;
            object valuesUni = null;
            // Fixed-point format whose precision is ItemValueDest. With ItemValueDest 3 the format
            // is 'F3', and 1.5 is written as '1.500'. Integer values do not use it.
            string defValFmt = "F" + dataValueItemsUniBase.ItemValueDest.ToString();
            StringBuilder valuesString = new StringBuilder();
            foreach (ItemUniBase item in listItemsUni)
            {
                // Values must be an int[] for INT32 and a double[] for DOUBLE, matching the casts
                // below; any other array type throws InvalidCastException.
                valuesUni = item.Values;
                valuesString.Clear();
                xtw.WriteStartElement(writeString.ToString());
                switch (dataValueItemsUniBase.ItemClassIndex)
                {
                    case Constants.Constants.EnumIndexType.NONE:
                        // Only the NONE index kind casts the item to ItemNumberUniBase to write
                        // its Number.
                        xtw.WriteAttributeString("N", ((ItemNumberUniBase)item).Number.ToString());
                        break;
                }
                switch (dataValueItemsUniBase.ItemValueType)
                {
                    case Constants.Constants.EnumValueType.INT32:
                        foreach (int i32 in (int[])valuesUni)
                        {
                            valuesString.Append(i32.ToString()).Append(",");
                        }
                        break;
                    case Constants.Constants.EnumValueType.DOUBLE:
                        foreach (double dbl in (double[])valuesUni)
                        {
                            valuesString.Append(dbl.ToString(defValFmt, UniversalXmlV3.Constants.cultureInfoDefault)).Append(",");
                        }
                        break;
                }
                // Drops the trailing comma: values 1 and 2 build '1,2,', which becomes '1,2'. An
                // item with no values leaves an empty string and is written as an empty V.
                if (valuesString.Length > 1)
                    valuesString.Length--;
                xtw.WriteAttributeString("V", valuesString.ToString());
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
            return;

        }
        public static void FromXml(XmlTextReader xtr, DataValueItemsUniBase dataValueItemsUniBase)
        {
            // If ItemClassIndex or ItemValueType is absent, Enum.Parse throws; if ItemValueCount
            // or ItemValueDest is absent, int.Parse throws. Either happens before any item is
            // read.
            dataValueItemsUniBase.ItemsClassName = xtr.GetAttribute("ItemsClassName", "");
            dataValueItemsUniBase.ItemClassName = xtr.GetAttribute("ItemClassName", "");
            dataValueItemsUniBase.ItemClassIndex = (Constants.Constants.EnumIndexType)Enum.Parse(typeof(Constants.Constants.EnumIndexType), xtr.GetAttribute("ItemClassIndex", ""));
            dataValueItemsUniBase.ItemValueType = (Constants.Constants.EnumValueType)Enum.Parse(typeof(Constants.Constants.EnumValueType), xtr.GetAttribute("ItemValueType", ""));
            dataValueItemsUniBase.ItemValueCount = int.Parse(xtr.GetAttribute("ItemValueCount"));
            dataValueItemsUniBase.ItemValueDest = int.Parse(xtr.GetAttribute("ItemValueDest"));

            // Steps from the owning element to the next node. If that node is not named Items, the
            // method returns with only the descriptors restored.
            xtr.Read();
            if (xtr.Name != "Items")
                return;
            // Items written by ToXml carry only attributes, so they are empty elements and each
            // Read lands on the next item. The closing Items tag, or any node whose name lacks the
            // 'Itm' prefix, ends the loop.
            while (xtr.Read())
            {
                if (!xtr.Name.StartsWith("Itm"))
                    break;

                ItemUniBase itemUni = null;
                // Collections whose class name contains 'Default' get items pre-sized to
                // ItemValueCount; all others pass 0 to GetInstanceItemUni.
                if (dataValueItemsUniBase.ItemsClassName.Contains("Default"))
                    itemUni = DataValueUni.GetInstanceItemUni(dataValueItemsUniBase.ItemClassName, string.Empty, dataValueItemsUniBase.ItemValueCount);
                else
                    itemUni = DataValueUni.GetInstanceItemUni(dataValueItemsUniBase.ItemClassName, string.Empty, 0);
                string valuesString;
                string[] localString;
                switch (dataValueItemsUniBase.ItemClassIndex)
                {
                    case Constants.Constants.EnumIndexType.NONE:
                        string numberString = xtr.GetAttribute("N", string.Empty);
                        ((ItemNumberUniBase)itemUni).Number = int.Parse(numberString);
                        break;
                }
                valuesString = xtr.GetAttribute("V", string.Empty);
                // Values are stored into the array by position, so the item's Values array must
                // hold at least as many entries as V has, or the indexer throws. An empty V splits
                // into one empty string, which the parse rejects.
                localString = valuesString.Split(new char[] { ',' });
                for (int ind = 0; ind < localString.Length; ind++)
                {
                    if (dataValueItemsUniBase.ItemValueType == Constants.Constants.EnumValueType.INT32)
                        ((int[])itemUni.Values)[ind] = int.Parse(localString[ind], UniversalXmlV3.Constants.cultureInfoDefault);
                    else
                        ((double[])itemUni.Values)[ind] = double.Parse(localString[ind], UniversalXmlV3.Constants.cultureInfoDefault);
                }
                dataValueItemsUniBase.AddValueUni(itemUni);
            }
            return;
        }

    }
}
