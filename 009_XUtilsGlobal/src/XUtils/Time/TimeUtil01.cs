using System;
using System.Globalization;
using System.Text;

namespace XUtils.Time
{
    public static class TimeUtil01
    {
        [Flags]
        public enum EnumDateTimeFormat
        {
            Default = 0,            // date and time that a file name can hold (Export names folders with it)
            DateTimeFull = 0x01,    // day name, date and time with seconds
        }

        public enum EnumDateTimeLang
        {
            LangNone,               // the current culture
            LangCzech,
            Cz = LangCzech,
        }

        public enum EnumTimeSpanFormat
        {
            dd_Dni__hh_Hod__mm_Min__ss_Sek,
        }

        static CultureInfo Culture(EnumDateTimeLang lang)
        {
            return lang == EnumDateTimeLang.LangCzech ? new CultureInfo("cs-CZ") : CultureInfo.CurrentCulture;
        }

        // e.g. 75 s => "01:15"
        public static string TimeToStringMinSec(TimeSpan ts)
        {
            return ((int)ts.TotalMinutes).ToString("00") + ":" + ts.Seconds.ToString("00");
        }

        // e.g. "01 Dni 02 Hod 03 Min 04 Sek"
        public static string TimeSpanToString(TimeSpan ts, EnumTimeSpanFormat format, EnumDateTimeLang lang)
        {
            return ((int)ts.TotalDays).ToString("00") + " Dni " + ts.Hours.ToString("00") + " Hod " + ts.Minutes.ToString("00") + " Min " + ts.Seconds.ToString("00") + " Sek";
        }

        public static string DateTimeToString(DateTime dt, EnumDateTimeFormat format = EnumDateTimeFormat.Default, EnumDateTimeLang lang = EnumDateTimeLang.LangNone)
        {
            return dt.ToString((format & EnumDateTimeFormat.DateTimeFull) != 0 ? "F" : "yyyy-MM-dd HH-mm-ss", Culture(lang));
        }

        // format = EnumGlobal.EnumDateTimeFormatToFileName flags: 0x01 yyyy, 0x02 MM, 0x04 dd, 0x08 HH, 0x10 mm, 0x20 ss
        public static string DateTimeToStringIntFormat(DateTime dt, int format, EnumDateTimeLang lang = EnumDateTimeLang.LangNone)
        {
            string[] parts = { "yyyy", "MM", "dd", "HH", "mm", "ss" };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                if ((format & (1 << i)) != 0) { sb.Append(parts[i]); }
            }
            return sb.Length == 0 ? string.Empty : dt.ToString(sb.ToString(), Culture(lang));
        }
    }
}
