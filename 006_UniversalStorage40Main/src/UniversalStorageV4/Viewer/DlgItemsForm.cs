/*
 * Edits the values of a set of info groups through a PropertyGrid. OnLoad turns each item's named
 * values into string properties, grouped by group name, and remembers which property belongs to
 * which value name. OnFormClosing compares each remembered property with the item's current text,
 * writes back only what differs and marks those items as changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using UniversalDataV4.InfGroups;
using UniversalDataV4.Values;
using ZentaLix;

namespace UniversalStorageV4.Viewer
{
    /// <summary>
    /// Edits the items of the InfoGroups in place: one category per group, one row per item value.
    /// </summary>
    public class DlgItemsForm : Form
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid() { Dock = DockStyle.Fill, PropertySort = PropertySort.Categorized, ToolbarVisible = false };
        /// <summary>
        /// Pairs each editable property with the value name it stands for; only the entries listed
        /// here are written back on closing.
        /// </summary>
        private readonly List<KeyValuePair<CustomPropertyBase, string>> properties = new List<KeyValuePair<CustomPropertyBase, string>>();

        /// <summary>
        /// Must be set before the form loads, because OnLoad reads every group from it.
        /// </summary>
        public InfoGroups Infos { get; set; }

        public DlgItemsForm()
        {
            Width = 500;
            Height = 400;
            Controls.Add(propertyGrid);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Callers give the caption in Name.
            Text = Name;

            CustomClass customClass = new CustomClass();
            foreach (InfoGroup infoGroup in Infos.GetAll())
                foreach (DataValueExtBase item in infoGroup.ItemsAllBase)
                {
                    string[] valueNames = item.ValueNames;
                    if (valueNames == null)
                    {
                        // Items without value names show their whole Values text; they are not
                        // added to properties, so edits to them are never written back.
                        customClass.Add(new CustomProperty(infoGroup.Name, item.Name, item.ToString(UniversalDataV4.Convert.DataConvert.EnumOutType.Values), true, true));
                        continue;
                    }

                    foreach (string valueName in valueNames)
                    {
                        string valueStr;
                        item.ValueToString(valueName, out valueStr);
                        // A single-valued item keeps its own name; with several values each row is
                        // named Item.Value, for example "Size.X" and "Size.Y".
                        CustomProperty property = new CustomProperty(infoGroup.Name, valueNames.Length == 1 ? item.Name : item.Name + "." + valueName, valueStr ?? string.Empty, false, true);
                        property.dataValueExtBase = item;
                        customClass.Add(property);
                        properties.Add(new KeyValuePair<CustomPropertyBase, string>(property, valueName));
                    }
                }

            propertyGrid.SelectedObject = customClass;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (KeyValuePair<CustomPropertyBase, string> property in properties)
            {
                string valueStr;
                property.Key.dataValueExtBase.ValueToString(property.Value, out valueStr);
                // Unchanged rows are skipped; a null current text counts as empty, matching how
                // OnLoad filled the row.
                if ((valueStr ?? string.Empty) == (string)property.Key.Value)
                    continue;
                // the store's Update writes only changed values
                property.Key.dataValueExtBase.ValueFromString(property.Value, (string)property.Key.Value);
                property.Key.dataValueExtBase.ChangeData = true;
            }

            base.OnFormClosing(e);
        }
    }
}
