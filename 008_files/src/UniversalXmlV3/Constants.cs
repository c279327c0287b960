/*
 * Holds shared names and formats for the XML store: attribute and element names, file extensions,
 * file-name patterns, and date and time formats. It also holds two cultures, built once in the
 * static constructor, so that number text does not depend on the machine's culture.
 */
using System;
using System.Globalization;

namespace UniversalXmlV3
{
	public static class Constants
	{
        public static CultureInfo cultureInfo;
        public static CultureInfo cultureInfoDefault;
        
		public const string fileBaseExtension = "xml";
		public const string fileDataExtension = "dat";
		public const string fileCommentExtension = "cmt";
        
        public const string dirInfoGroups = "InfoGroups";
        public const string dirRelations = "Relations";

		public const string dataValue = "DV";
        public const string valueType = "ValueType";

        public const string userIdent = "UsrId";
		public const string name = "Name";
        public const string dateTime = "Time";
        public const string descIdent = "DscId";
		public const string valid = "Valid";
        
		public const string value = "V";
		public const string values = "VS";
        public const string sizeX = "Sy";
        public const string sizeY = "Sx";

        public const string valueFormat = "ValForm";
        public const string valueCount = "ValCount";

        /// <summary>
        /// Ways a value's data can be stored; the enum name is written to the ValForm attribute.
        /// </summary>
        public enum EnumStoreValuesType
        {
            ExtBin,
            ExtTxt,
            IntBase64,
            IntHex,
        }

        /// <summary>
        /// Quoted letters are literal markers, so the year, month, day, hour, minute and second
        /// fields are each followed by y, m, d, h, m and s, and the milliseconds come last.
        /// </summary>
        public const string dateTimeFormat = "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff";
        public const string dateTimeFormatWithMillis = "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff";
        public const string timeSpanFormatWithMillis = "dd'd'HH'h'mm'm'ss's'fff";

        public const string items = "Items";
        /// <summary>
        /// Stored file names are V plus seven zero-padded digits. For example, 42 gives 'V0000042',
        /// which the seven '?' wildcards in the load patterns match.
        /// </summary>
        public const string storeFileNameFormat = "V{0:D7}";
        public const string loadFileNameFormat = "V???????.xml";
        public const string loadDirectoryFormat = "V???????";
        public const string loadEntryFormat = "V???????.*";

        static Constants()
        {
            cultureInfo = new CultureInfo("en-US", false);
            // Cloning leaves cultureInfo unmodified. NumberDecimalDigits 4 only applies to formats
            // without an explicit precision, so a bare 'F' writes 1.5 as '1.5000'.
            cultureInfoDefault = cultureInfo.Clone() as CultureInfo;
            cultureInfoDefault.NumberFormat.NumberDecimalSeparator = ".";
            cultureInfoDefault.NumberFormat.NumberDecimalDigits = 4;
        }
	}
}
