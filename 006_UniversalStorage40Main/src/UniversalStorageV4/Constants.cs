using System;
using System.Linq;

namespace UniversalStorageV4
{
    public class Constants
    {
        public const string xmlDatabaseDirDefault = "UniversalStotage";

        /// <summary>
        /// Date format used int xml database files to store dates.
        /// </summary>
        public static string DateFormat = "dd'.'MM'.'yyyy";

        /// <summary>
        /// Describes which data level should be selected in selection from database.
        /// </summary>
        [Flags]
        public enum EnumSelectLevelType : uint
        {
            None = 0,
            Root = 1,

            PatientOne = 2,
            VisitOne = 4,
            MeasureOne = 8,
            DeviceOne = 0x10,
            DataSetOne = 0x20,
            DataListOne = 0x40,
            ItemsOne = 0x80,
            ItemOne = 0x100,
            ValueOne = 0x200,

            /// <summary>
            /// Each Many flag is its One flag shifted left by 16 bits, for example PatientOne 0x2
            /// &lt;&lt; 16 = 0x20000 and ValueOne 0x200 &lt;&lt; 16 = 0x2000000, so both kinds can
            /// be combined in one value.
            /// </summary>
            PatientMany = 0x00020000,
            VisitMany = 0x00040000,
            MeasureMany = 0x00080000,
            DeviceMany = 0x00100000,
            DataSetMany = 0x00200000,
            DataListMany = 0x00400000,
            ItemsMany = 0x00800000,
            ItemMany = 0x01000000,
            ValueMany = 0x02000000,

            // Levels as the viewer shows them (Visit and Measure hidden): 1 = patient, 2 = device.
            LevelOne = PatientOne,
            LevelTwo = DeviceOne,

            AllOne = Root | PatientOne | VisitOne | MeasureOne | DeviceOne | DataSetOne | DataListOne | ItemsOne | ItemOne | ValueOne,
            AllMany = Root | PatientMany | VisitMany | MeasureMany | DeviceMany | DataSetMany | DataListMany | ItemsMany | ItemMany | ValueMany,
            /// <summary>
            /// Root is already in AllOne and AllMany, so All is just their union.
            /// </summary>
            All = Root | AllOne | AllMany,
        }

        /// <summary>
        /// Version of the storage format.
        /// </summary>
        public enum EnumStorageVersion : byte
        {
            Version2 = 2,
            /// <summary>
            /// Version3 = 3 and Version4 = 4, numbered on from Version2 = 2.
            /// </summary>
            Version3,
            Version4,
        }
    }
}
