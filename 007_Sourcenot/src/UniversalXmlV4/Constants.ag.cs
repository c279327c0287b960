/*
 * Holds shared attribute, file and folder names, the store forms, and the number and date formats
 * used when values are written and read. The static constructor builds both cultures before any
 * static member is first used, so cultureInfoDefault is ready whenever the Xml classes format or
 * parse numbers.
 */
using System;
using System.Globalization;

namespace UniversalXmlV4
{
    public static class Constants
    {
        public static CultureInfo cultureInfo;
        public static CultureInfo cultureInfoDefault;

        public const String fileBaseExtension = "xml";
        public const String fileDataExtension = "dat";
        public const String fileCommentExtension = "cmt";

        public const String dirInfoGroups = "InfoGroups";
        public const String dirRelations = "Relations";

        public const String dataValue = "DV";
        public const String valueType = "ValueType";
        public const String userIdent = "UsrId";
        public const String name = "Name";
        public const String dateTime = "Time";
        public const String descIdent = "DscId";
        public const String valid = "Valid";
        public const String value = "V";
        public const String values = "VS";
        public const String sizeX = "Sy";
        public const String sizeY = "Sx";
        public const String valueFormat = "ValForm";
        public const String valueCount = "ValCount";


        /// <summary>
        /// Opisuje format zapamiętywania zawartości obiektu. 
        /// </summary>
        public enum EnumStoreValuesType
        {
            /// <summary>
            /// DataValueFieldXml moves data only for ExtBin; for the other members it only records
            /// the name.
            /// </summary>
            ExtBin = 0,
            ExtTxt = 1,
            IntBase64 = 2,
            IntHex = 3,
        }


        /// <summary>
        /// Format daty i czasu w plikach xml.
        /// </summary>
        public const String dateTimeFormat = "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff";
        public const String dateTimeFormatWithMillis = "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff";

        public const String timeSpanFormatWithMillis = "dd'd'HH'h'mm'm'ss's'fff";

        /// <summary>
        /// Znacznik elementu dla pozycji Items
        /// </summary>
        public const String items = "Items";


        /// <summary>
        /// D7 pads the index to seven digits, so 42 gives V0000042. The load patterns below use
        /// seven ? wildcards to line up with these names.
        /// </summary>
        public const string storeFileNameFormat = @"V{0:D7}";

        /// <summary>
        /// Wzorzec reprezentujący doładowanie plików Xml.
        /// </summary>
        public const String loadFileNameFormat = @"V???????.xml";

        /// <summary>
        /// Wzorzec reprezentujący doładowanie katalogów.
        /// </summary>
        public const String loadDirectoryFormat = @"V???????";
        public const String loadEntryFormat = @"V???????.*";


        static Constants()
        {
            // Passing false for useUserOverride makes the culture ignore the user's regional
            // overrides.
            cultureInfo = new System.Globalization.CultureInfo("en-US", false);

            cultureInfoDefault = null;

            // The clone is writable, so its number format can be changed without touching
            // cultureInfo. NumberDecimalDigits 4 applies to N and F formats given without a
            // precision, so 1.5 formatted with F gives 1.5000.
            cultureInfoDefault = (CultureInfo)cultureInfo.Clone();
            cultureInfoDefault.NumberFormat.NumberDecimalSeparator = ".";
            cultureInfoDefault.NumberFormat.NumberDecimalDigits = 4;
        }
    }
}
