using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace UniversalDataV4.Convert
{
    ///////////////////////////////////////////////////////////////

    /// <summary>Convert types. Parent data type. For save, load, send, receive...</summary>
    public class ConvertInfo
    {
        #region properties

        /// <summary>Name of save property</summary>
        public string nameValue = string.Empty;

        /// <summary>type value</summary>
        public EnumValueType dataType = EnumValueType.Default;

        /// <summary>type type</summary>
        public Type type = null;

        /// <summary>get value delegate</summary>
        public DelegateGetValue delegateGetValue = null;

        /// <summary>set value delegate</summary>
        public DelegateSetValue delegateSetValue = null;

        #endregion

        #region Delegates

        /// <summary>get value delegate type</summary>
        public delegate object DelegateGetValue();

        /// <summary>set value delegate type</summary>
        public delegate void DelegateSetValue(object obj);

        #endregion

        #region Conver type class: EnumValueType

        /// <summary>Convert type enum</summary>
        public enum EnumValueType
        {
            /// <summary>default</summary>
            Default = 0,
            /// <summary>string</summary>
            String = 1,
            /// <summary>any value</summary>
            Value = 2,
            /// <summary>timeSpan or dateTime</summary>
            Time = 3,
        }
        #endregion
    }

    ///////////////////////////////////////////////////////////////

    /// <summary>Convert data</summary>
    public static class DataConvert
    {
        #region Fields
        /// <summary>default culture info</summary>
        private static CultureInfo cultureInfoDefault = null;
        /// <summary>culture for XmlSmall data format</summary>
        private static CultureInfo cultureInfoXmlSmall = null;
        /// <summary>TimeSpan as text: a span of a day or more carries its days in front</summary>
        private static readonly string[] timeSpanFormats = { "hh'h'mm'm'ss's'fff", "d'd'hh'h'mm'm'ss's'fff" };

        #endregion

        #region Constructor
        /// <summary>static contructor</summary>
        static DataConvert()
        {
            //default culture info
            var cul = new CultureInfo("en-US", false);
            cultureInfoDefault = (CultureInfo)cul.Clone();
            cultureInfoDefault.NumberFormat.NumberDecimalSeparator = ".";
            //xml culture info
            cultureInfoXmlSmall = (CultureInfo)cul.Clone();
            cultureInfoXmlSmall.NumberFormat.NumberDecimalSeparator = ".";
            cultureInfoXmlSmall.NumberFormat.NumberDecimalDigits = 4;
        }
        #endregion

        #region Convert one value

        /// <summary>
        /// convert any value to string
        /// </summary>
        /// <typeparam name="T">value type</typeparam>
        /// <param name="value">value</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>string</returns>
        public static string ValueToString<T>(T value, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall:
                    cul = cultureInfoXmlSmall;
                    break;
            }

            //types
            if (value is float)
            {
                //float
                return ((float)(object)value).ToString("R", cul);
            }
            else if (value is double)
            {
                //double
                return ((double)(object)value).ToString("R", cul);
            }
            else
            {
                //other
                return System.Convert.ToString(value, cultureInfoXmlSmall);
            }
        }

        /// <summary>
        /// convert any value from string
        /// </summary>
        /// <typeparam name="T">value type</typeparam>
        /// <param name="valueStr">string</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>value</returns>
        public static T ValueFromString<T>(string valueStr, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall:
                    cul = cultureInfoXmlSmall;
                    break;
            }

            //convert
            return (T)System.Convert.ChangeType(valueStr, typeof(T), cul);
        }

        /// <summary>
        /// DateTime to string
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>string</returns>
        public static string DateTimeToString(DateTime dateTime, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.Info: return dateTime.ToString("yyyy'r'MM'm'dd'd' HH'h'mm'm'ss's'fff");
                default: return dateTime.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff");
            }
        }

        /// <summary>
        /// DateTme from string
        /// </summary>
        /// <param name="valueStr">string</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>DateTime</returns>
        public static DateTime DateTimeFromString(string valueStr, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.Info: return DateTime.ParseExact(valueStr, "yyyy'r'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                default: return DateTime.ParseExact(valueStr, "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
            }
        }

        /// <summary>
        /// TimeSpan to string
        /// </summary>
        /// <param name="timeSpan">TimeSpan</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>string</returns>
        public static string TimeSpanToString(TimeSpan timeSpan, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall: return timeSpan.TotalMilliseconds.ToString(cul);
                case EnumStringFormat.XmlLarge:
                case EnumStringFormat.Info: return timeSpan.ToString(timeSpanFormats[timeSpan.Days != 0 ? 1 : 0]);
                default: return timeSpan.ToString(timeSpanFormats[timeSpan.Days != 0 ? 1 : 0]);
            }
        }

        /// <summary>
        /// TimeSpan from string
        /// </summary>
        /// <param name="valueStr">string</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>TimeSpan</returns>
        public static TimeSpan TimeSpanFromString(string valueStr, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //culture
            var cul = cultureInfoDefault;

            //string format
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall: return TimeSpan.FromMilliseconds(double.Parse(valueStr, cul));
                case EnumStringFormat.XmlLarge:
                case EnumStringFormat.Info: return TimeSpan.ParseExact(valueStr, timeSpanFormats, cul);
                default: return TimeSpan.ParseExact(valueStr, timeSpanFormats, cul);
            }
        }

        #endregion

        #region Convert class

        #region Convert to string

        /// <summary>get auto value names collection</summary>
        /// <param name="infos">value infos</param>
        /// <returns>names array</returns>
        public static string[] GetValueNames(ConvertInfo[] infos)
        {
            if (infos == null || infos.Length == 0)
                return null;
            else
            {
                var list = new List<string>();
                foreach (var item in infos)
                {
                    list.Add(item.nameValue);
                }
                return list.ToArray();
            }
        }
        /// <summary>get value string</summary>
        /// <param name="infos">value infos</param>
        /// <param name="name">value name</param>
        /// <param name="valueStr">value string</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>true - OK, false - this name does not exist</returns>
        public static bool GetValueStr(ConvertInfo[] infos, string valueName, out string valueStr, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //format time
            if (valueName == "Time")
            {
                valueStr = string.Empty;
                var info = infos.First(item => item.nameValue == valueName);
                var objTime = info.delegateGetValue();
                if (objTime is TimeSpan)
                    valueStr = TimeSpanToString((TimeSpan)objTime, stringFormat);
                if (objTime is DateTime)
                    valueStr = DateTimeToString((DateTime)objTime, stringFormat);
                return true;
            }
            //name value auto
            if (string.IsNullOrWhiteSpace(valueName))
                valueName = "V";
            //value
            valueStr = null;
            var inf = infos.First(item => item.nameValue == valueName);
            object obj = inf.delegateGetValue();
            //set culture for XmlSmall format
            var cul = cultureInfoDefault;
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall: cul = cultureInfoXmlSmall; break;
            }
            //format TIme
            if (inf.type == typeof(TimeSpan))
            {
                switch (stringFormat)
                {
                    //in milliseconds
                    case EnumStringFormat.XmlSmall: valueStr = (((TimeSpan)obj).TotalMilliseconds).ToString(cul); break;
                    case EnumStringFormat.XmlLarge:
                    case EnumStringFormat.Info: valueStr = TimeSpanToString((TimeSpan)obj, stringFormat); break;
                    default: valueStr = TimeSpanToString((TimeSpan)obj, stringFormat); break;
                }
            }
            else if (inf.type == typeof(DateTime))
            {
                switch (stringFormat)
                {
                    case EnumStringFormat.Info: valueStr = ((DateTime)obj).ToString("yyyy'r'MM'm'dd'd' HH'h'mm'm'ss's'fff"); break;
                    default: valueStr = ((DateTime)obj).ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"); break;
                }
            }
            else
            {
                //float and double
                if (obj is float)
                {
                    valueStr = ((float)obj).ToString("R", cul);
                }
                else if (obj is double)
                {
                    valueStr = ((double)obj).ToString("R", cul);
                }
                else
                {
                    valueStr = System.Convert.ToString(obj, cultureInfoXmlSmall);
                }
            }

            return true;
        }
        #endregion

        #region Convert from string
        /// <summary>set value string</summary>
        /// <param name="infos">value infos</param>
        /// <param name="name">value name</param>
        /// <param name="valueStr">value string</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>true - OK, false - error</returns>
        public static bool SetValueStr(ConvertInfo[] infos, string valueName, string valueStr, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            //format time
            if (valueName == "Time")
            {
                var info = infos.First(item => item.nameValue == valueName);
                object objTimeSpan = null;
                if (info.type == typeof(TimeSpan))
                    objTimeSpan = TimeSpanFromString(valueStr, stringFormat);
                if (info.type == typeof(DateTime))
                    objTimeSpan = DateTimeFromString(valueStr, stringFormat);
                if (objTimeSpan != null)
                    info.delegateSetValue(objTimeSpan);
                return true;
            }

            //value
            var inf = infos.First(item => item.nameValue == valueName);
            //set culture for XmlSmall format
            var cul = cultureInfoDefault;
            switch (stringFormat)
            {
                case EnumStringFormat.XmlSmall: cul = cultureInfoXmlSmall; break;
            }
            //convert
            object obj = null;
            //format TIme

            if (inf.type == typeof(TimeSpan))
            {
                switch (stringFormat)
                {
                    case EnumStringFormat.XmlSmall:
                        obj = TimeSpan.FromMilliseconds(double.Parse(valueStr, cul));
                        break;
                    case EnumStringFormat.XmlLarge:
                    case EnumStringFormat.Info: obj = TimeSpan.ParseExact(valueStr, timeSpanFormats, cul); break;
                    default: obj = TimeSpan.ParseExact(valueStr, timeSpanFormats, cul); break;
                }
            }
            else if (inf.type == typeof(DateTime))
            {
                switch (stringFormat)
                {
                    case EnumStringFormat.Info: obj = DateTime.ParseExact(valueStr, "yyyy'r'MM'm'dd'd' HH'h'mm'm'ss's'fff", null); break;
                    default: obj = DateTime.ParseExact(valueStr, "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null); break;
                }
            }
            else
            {
                //other types
                obj = System.Convert.ChangeType(valueStr, inf.type, CultureInfo.InvariantCulture);
            }
            if (obj != null)
                inf.delegateSetValue(obj);

            return true;
        }
        #endregion

        /// <summary>enum type name</summary>
        public enum EnumOutType
        {
            /// <summary>default</summary>
            Full = 0,
            /// <summary>values only</summary>
            Values,
            /// <summary>name (or time) and values</summary>
            NameAndValue,
        }

        /// <summary>convert to string</summary>
        /// <param name="infos">infos</param>
        /// <param name="stringFormat">string format</param>
        /// <returns>string</returns>
        public static string ToString(ConvertInfo[] infos, EnumOutType outType, EnumStringFormat stringFormat = EnumStringFormat.Default)
        {
            if (infos == null)
                return string.Empty;

            var valueNames = DataConvert.GetValueNames(infos);
            //each value
            var sb = new StringBuilder();
            //string value
            string valueStr = string.Empty;

            sb.Append("(");
            //time
            if (outType == EnumOutType.Full || outType == EnumOutType.NameAndValue)
            {
                try
                {
                    var infoTime = infos.First(item => item.dataType == ConvertInfo.EnumValueType.Time);
                    valueStr = TimeSpanToString((TimeSpan)infoTime.delegateGetValue(), EnumStringFormat.Info);
                    sb.Append("Time=").Append(valueStr).Append(",");
                }
                catch { }
            }
            //values
            foreach (var item in infos)
            {
                if (item.dataType != ConvertInfo.EnumValueType.Value)
                    continue;

                if (GetValueStr(infos, item.nameValue, out valueStr, EnumStringFormat.Info))
                {
                    sb.Append(item.nameValue).Append("=").Append(valueStr).Append(", ");
                }
            }
            //delete last: ", "
            if (sb.Length >= 2)
            {
                if (sb[sb.Length - 2] == ',')
                    sb.Remove(sb.Length - 2, 2);
            }
            sb.Append(")");

            return sb.ToString();
        }

        #endregion

        #region Resources Image to string

        /// <summary>
        /// Convert BitmapImage to bytes string
        /// </summary>
        /// <param name="imageSource">BitmapImage</param>
        /// <returns>bytes</returns>
        public static byte[] BitmapImageToBytes(System.Windows.Media.Imaging.BitmapImage imageSource)
        {
            var stream = imageSource.StreamSource;
            if (stream != null)
                stream.Seek(0, System.IO.SeekOrigin.Begin);

            //byte[]
            byte[] binaryData = null;
            if (stream != null && stream.Length > 0)
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(stream, Encoding.UTF8, true))
                {
                    binaryData = br.ReadBytes((Int32)stream.Length);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                }
            }
            if (binaryData == null)
                binaryData = BitmapSourceToPngBytes(imageSource);

            return binaryData;
        }

        /// <summary>
        /// Encode a bitmap (BitmapImage, WriteableBitmap) as PNG bytes
        /// </summary>
        /// <param name="bitmapSource">bitmap</param>
        /// <returns>bytes</returns>
        public static byte[] BitmapSourceToPngBytes(System.Windows.Media.Imaging.BitmapSource bitmapSource)
        {
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
            using (var ms = new System.IO.MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Convert BitmapImage to base64 string
        /// </summary>
        /// <param name="imageSource">BitmapImage</param>
        /// <returns>string</returns>
        public static string BitmapImageToString(System.Windows.Media.Imaging.BitmapImage imageSource)
        {
            byte[] bytes = BitmapImageToBytes(imageSource);
            //convert to base64
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Convert bytes string to BitmapImage
        /// </summary>
        /// <param name="bytes">bytes string</param>
        /// <returns>BitmapImage</returns>
        public static System.Windows.Media.Imaging.BitmapImage BytesToBitmapImage(byte[] bytes)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            //both of the following two lines of code are important
            bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bi.BeginInit();
            bi.StreamSource = ms;
            bi.EndInit();
            bi.StreamSource.Seek(0, System.IO.SeekOrigin.Begin);

            return bi;
        }

        /// <summary>
        /// Convert from base64 string to BitmapImage
        /// </summary>
        /// <param name="data">base64 string</param>
        /// <returns>BitmapImage</returns>
        public static System.Windows.Media.Imaging.BitmapImage StringToBitmapImage(string data)
        {
            byte[] bytes = System.Convert.FromBase64String(data);
            return BytesToBitmapImage(bytes);
        }

        #endregion

        #region Enums

        /// <summary>DAta format in string</summary>
        public enum EnumStringFormat
        {
            /// <summary>no format</summary>
            None = 0,
            /// <summary>standard format</summary>
            Default,
            /// <summary>xml format</summary>
            XmlLarge,
            /// <summary>smaller xml</summary>
            XmlSmall,
            /// <summary>info</summary>
            Info,
            /// <summary>data to convert: culture independent, full precision (list values in xml)</summary>
            DTC,
        }

        #endregion
    }

    ///////////////////////////////////////////////////////////////

}
