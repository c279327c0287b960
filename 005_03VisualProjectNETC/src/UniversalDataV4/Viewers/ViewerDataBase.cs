/*
 * Turns one data value into text lines and shows them in a simple grid dialog. View collects lines
 * from each kind of content the value has: named values, list or field elements, series items and
 * child items, in that order. A value that matches several of these kinds contributes lines from
 * each, and nothing is shown when no line results.
 */
using System.Collections.Generic;
using UniversalDataV4.Convert;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using EvtaDor.DialogsSimple;

namespace UniversalDataV4.Viewers
{
    /// <summary>Detail view of one data value</summary>
    public static class ViewerDataBase
    {
        /// <summary>show the value: its named values, list/field values, series items or children</summary>
        /// <param name="value">data value (other objects are not shown)</param>
        /// <param name="modal">true - wait until the window is closed</param>
        /// <returns>true - shown, false - nothing to show</returns>
        public static bool View(object value, bool modal = true)
        {
            // Anything that is not a DataValueExtBase, null included, returns false without
            // opening a window.
            var dataValue = value as DataValueExtBase;
            if (dataValue == null) return false;

            var lines = new List<string>();
            string valueStr;

            // Only named values whose conversion succeeds are listed, as for example "Width = 12";
            // a failed conversion leaves no line.
            if (dataValue.ValueNames != null)
                foreach (var name in dataValue.ValueNames)
                    if (dataValue.ValueToString(name, out valueStr, DataConvert.EnumStringFormat.Info)) lines.Add(name + " = " + valueStr);

            // List and field elements keep their index even when conversion fails: the line then
            // reads "[3] ???", so positions stay countable.
            if (dataValue is DataValueListBase valueList)
                for (var i = 0; i < valueList.ValueCount; ++i)
                    lines.Add("[" + i + "] " + (valueList.ValueToString(i, out valueStr, DataConvert.EnumStringFormat.Info) ? valueStr : "???"));

            if (dataValue is DataValueFieldBase valueField)
                for (var i = 0; i < valueField.ValueCount; ++i)
                    lines.Add("[" + i + "] " + (valueField.ValueToString(i, out valueStr, DataConvert.EnumStringFormat.Info) ? valueStr : "???"));

            // Series items whose base item can't be read are skipped, so their indices leave gaps.
            if (dataValue is DataValueItemsAnyValueBase valueItems)
                for (var i = 0; i < valueItems.ValueCount; ++i)
                    if (valueItems.ValueToBase(i, out ItemAnyValueBase item)) lines.Add("[" + i + "] " + item.ToString(DataConvert.EnumOutType.Full, DataConvert.EnumStringFormat.Info));

            if (dataValue is DataValueHighBase valueHigh && valueHigh.ItemsAllBase != null)
                foreach (var item in valueHigh.ItemsAllBase)
                    lines.Add(item.ToString());

            // An empty line list means there is nothing to show; the caller gets false and no
            // dialog opens.
            if (lines.Count == 0) return false;

            var dlgSimpleGrid = new DlgSimpleGrid { Title = dataValue.ToString() };
            dlgSimpleGrid.GridMain.Children.Add(new System.Windows.Controls.ListBox { ItemsSource = lines });

            if (modal) dlgSimpleGrid.ShowDialog();
            else dlgSimpleGrid.Show();

            return true;
        }
    }
}
