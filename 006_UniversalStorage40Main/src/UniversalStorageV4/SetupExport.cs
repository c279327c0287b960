/*
 * Holds the export settings that XmlSerializer saves and loads. Each public field becomes an
 * element with the name given in its attribute. A field initializer supplies the value whenever
 * that element is missing from the saved file. The nested enums list the allowed choices.
 */
using System;
using System.Xml.Serialization;

namespace UniversalStorageV4
{
    public class SetupExport
    {
        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming a member stops older saved
        /// settings from loading, while reordering members does not.
        /// </summary>
        [XmlElement("MainTarget")]
        public EnumMainTarget mainTarget = EnumMainTarget.Excel;
        [XmlElement("NumberOfFiles")]
        public EnumNumberOfFiles numberOfFiles = EnumNumberOfFiles.DataSetToOneFile;
        [XmlElement("TimeFormat")]
        public EnumTimeFormat timeFormat = EnumTimeFormat.String;

        [XmlElement("TimeToOutput")]
        public EnumTimeToOutput timeToOutput = EnumTimeToOutput.FromZero;

        [XmlElement("ImageType")]
        public EnumImageTypes imageType = EnumImageTypes.Png;
        /// <summary>
        /// Stored as a plain integer with a default of 1; nothing in this class checks its range.
        /// </summary>
        [XmlElement("ImageSizeTimes")]
        public int imageSizeTimes = 1;

        /// <summary>
        /// These two fields remember the folders last used for export and for import.
        /// </summary>
        [XmlElement("LastExportDir")]
        public string lastExportDir = string.Empty;
        [XmlElement("LastImportDir")]
        public string lastImportDir = string.Empty;

        /// <summary>
        /// EnumMainTarget
        /// </summary>
        public enum EnumMainTarget
        {
            /// <summary>
            /// Xls
            /// </summary>
            Excel,
            /// <summary>
            /// Images
            /// </summary>
            Images,
        }

        /// <summary>
        /// EnumNumberOfFiles
        /// </summary>
        public enum EnumNumberOfFiles
        {
            /// <summary>
            /// DataSetToOneFile
            /// </summary>
            DataSetToOneFile,
            /// <summary>
            /// DataSetToManyFile
            /// </summary>
            DataSetToManyFile,
        }

        /// <summary>
        /// EnumTimeFormat
        /// </summary>
        public enum EnumTimeFormat
        {
            /// <summary>
            /// YYYYMMDD-HHMMSSii
            /// </summary>
            String,

            /// <summary>
            /// int(valueMillis)
            /// </summary>
            IntMillis,

            /// <summary>
            /// float(valueMillis / 1000.0)
            /// </summary>
            FloatSeconds,
        }

        /// <summary>
        /// EnumTimeToOutput
        /// </summary>
        public enum EnumTimeToOutput
        {
            /// <summary>
            /// NoTime
            /// </summary>
            NoTime,
            /// <summary>
            /// ExistTime
            /// </summary>
            ExistTime,
            /// <summary>
            /// FromZero
            /// </summary>
            FromZero,
        }

        /// <summary>
        /// EnumImageTypes
        /// </summary>
        public enum EnumImageTypes
        {
            /// <summary>
            /// These image types are saved by name, like the other enums.
            /// </summary>
            Png, Bmp, Jpg, Gif,
        }
    }
}
