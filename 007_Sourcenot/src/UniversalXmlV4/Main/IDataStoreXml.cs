using System;
using UniversalDataV4.DataStore;
using UniversalDataV4.Values;

namespace UniversalXmlV4.Main
{
    /// <summary>
    /// Data store interface
    /// </summary>
    public partial interface IDataStoreXml
    {
        /// <summary>
        /// Down rows immediate children
        /// </summary>
        DataValueExtBase Load(string directory, bool all);

        /// <summary>
        /// Load data node from file, in directory with all child down rows
        /// </summary>
        DataValueExtBase Load(string directory, string fileName, bool all);

        /// <summary>
        /// Full directory path of the number item
        /// </summary>
        /// <param name="dir">Parent full directory path</param>
        /// <param name="number">Number of the item</param>
        /// <returns>Full directory path of the number item</returns>
        string GetChildDirectory(string dir, uint number);

        /// <summary>
        /// Step in items processing to call OnEventProgress
        /// </summary>
        int StepItems { get; set; }

        /// <summary>
        /// Number the item that is processing
        /// </summary>
        int Item { get; set; }

        /// <summary>
        /// Event OnEventProgress, for external processed notifications
        /// </summary>
        event DelegateEventProgress OnEventProgress;

        /// <summary>
        /// Used to stop epic wok with better performance
        /// </summary>
        bool StopRequest { get; set; }


        /// <summary>
        /// Type and with first character - DataValueType of storage values
        /// </summary>
        Constants.EnumStoreValuesType StoreValuesType { get; set; }

        /// <summary>
        /// Store data node without any child (from itself)
        /// </summary>
        /// <param name="directory">At place each data node file</param>
        /// <param name="dataValueBase">Next down children</param>
        void Save(string directory, DataValueExtBase dataValueBase);

        /// <summary>
        /// Store data node without any child (from itself), in subdirectory with number as 8 digits
        /// </summary>
        /// <param name="directory">At place each data node file</param>
        /// <param name="item">To numberation subdirectory</param>
        /// <param name="dataValueBase">Next down children</param>
        void Save(string directory, DataValueExtBase dataValueBase, ushort item);

        /// <summary>
        /// Store datat node immediate children
        /// </summary>
        /// <param name="directory">At place each data node file</param>
        /// <param name="dataValueBases">Next down children</param>
        void Save(string directory, DataValueExtBase[] dataValueBases);

        /// <summary>
        /// Update data to store
        /// Store data node with all immediate children
        /// </summary>
        /// <param name="directory">At place each data node file</param>
        /// <param name="dataValueBase">Next down children</param>
        void Update(string directory, DataValueExtBase dataValueBase);

        /// <summary>
        /// Update directory with file name
        /// </summary>
        /// <param name="directory">At place data node file</param>
        /// <param name="fileName">Written without extension, perhaps multiple files</param>
        /// <param name="dataValueBase">Value be</param>
        void Update(string directory, string fileName, DataValueExtBase dataValueBase);

        /// <summary>
        /// Update data to store
        /// Store data node with all immediate children
        /// </summary>
        /// <param name="directory">At place each data node file</param>
        /// <param name="dataValueBases">Next down children</param>
        void Update(string directory, DataValueExtBase[] dataValueBases);
    }
}
