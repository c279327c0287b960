/*
 * Wraps one data value as a grid row whose properties the WPF grid binds to. Display texts are
 * computed from the data field on each read. After the data change, the owner calls
 * OnPropertyChanged so the grid reads every column again. Patient columns come from the Basic info
 * group and the sub task name from the TaskType group, both only for info values that carry info
 * groups.
 */
namespace UniversalStorageV4.Viewer
{
    using System.ComponentModel;

    using ConstantItem = UniversalDataV4.Constants.ConstantItems;
    using DataConvert = UniversalDataV4.Convert.DataConvert;
    using InfGroups = UniversalDataV4.InfGroups;
    using Values = UniversalDataV4.Values;
    using ValuesInfos = UniversalDataV4.ValuesInfos;

    /// <summary>
    /// One row of the ViewerDetailsWPF grid.
    /// </summary>
    public class ItemToShow : INotifyPropertyChanged
    {
        /// <summary>
        /// Type, DateTime, Name and Value read this directly, so it must be set before the row is
        /// shown.
        /// </summary>
        public Values.DataValueExtBase data;

        public int Number { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// All properties are read again (after the data were edited).
        /// </summary>
        public void OnPropertyChanged()
        {
            // An empty property name tells WPF bindings that all properties of the object changed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        public string Type
        {
            get
            {
                // Checks run in order and the first matching type wins; any other type shows its
                // class name.
                if (this.data is ValuesInfos.DataValueInfoPatient) return "Pacient";
                if (this.data is ValuesInfos.DataValueInfoVisit) return "Návštěva";
                if (this.data is ValuesInfos.DataValueInfoMeasure) return "Měření";
                if (this.data is ValuesInfos.DataValueInfoDevice) return "Program";
                if (this.data is ValuesInfos.DataValueInfoSet) return "Set";
                if (this.data is ValuesInfos.DataValueInfoList) return "List";
                return this.data.GetType().Name;
            }
        }

        public string DateTime
        {
            get { return this.data.DateTimeXMLSpecified ? this.data.DateTime.ToString(Constants.DateFormat) : "---"; }
        }

        public System.DateTime dateTimeNoStr
        {
            // Sort key for the date column: values without a date get DateTime.MinValue, so an
            // ascending sort puts them before every dated row.
            get { return this.data.DateTimeXMLSpecified ? this.data.DateTime : System.DateTime.MinValue; }
        }

        public string Name
        {
            get { return this.data.Name; }
        }

        public string Ident
        {
            get { return this.BasicItem(ConstantItem.Patient.InfoGroups.BasicItems.Ident); }
        }

        public string Note
        {
            get { return this.BasicItem(ConstantItem.Patient.InfoGroups.BasicItems.Note); }
        }

        public string Value
        {
            get { return this.data.ToString(DataConvert.EnumOutType.Values); }
        }

        public string SubTaskName
        {
            get
            {
                ValuesInfos.DataValueInfoHighBase info = this.data as ValuesInfos.DataValueInfoHighBase;
                // Values that are not info values, or that have no info groups, give an empty text
                // instead of null.
                if (info == null || !info.IsInfoGroups)
                    return string.Empty;

                Values.DataValuePrimitiveString item = info.InfoGroups.GetGroupAndItem<Values.DataValuePrimitiveString>(ConstantItem.Device.InfoGroups.Names.TaskType,
                                                                                                                  ConstantItem.Device.InfoGroups.TaskTypeDataNames.SubTaskType);
                return item == null ? string.Empty : item.Value;
            }
        }

        private InfGroups.InfoGroup Basic
        {
            get
            {
                ValuesInfos.DataValueInfoHighBase info = this.data as ValuesInfos.DataValueInfoHighBase;
                if (info == null || !info.IsInfoGroups)
                    return null;

                return info.InfoGroups.Get(ConstantItem.Patient.InfoGroups.Basic);
            }
        }

        /// <summary>
        /// Reads one string item of the Basic group; a missing group or item gives an empty string,
        /// so the grid never shows null.
        /// </summary>
        private string BasicItem(string name)
        {
            InfGroups.InfoGroup basic = this.Basic;
            if (basic == null)
                return string.Empty;

            Values.DataValuePrimitiveString item = basic.Items.Get<Values.DataValuePrimitiveString>(name);
            return item == null ? string.Empty : item.Value;
        }
    }
}
