using System;
using System.Collections.Generic;
using XUtils.Controls;

namespace XUtils.Enums
{
    public static class EnumGlobal
    {
        // parts of date and time in a file name, in the order yyyy MM dd HH mm ss (see TimeUtil01.DateTimeToStringIntFormat)
        [Flags]
        public enum EnumDateTimeFormatToFileName
        {
            Format01 = 0x01,    // yyyy
            Format02 = 0x02,    // MM
            Format03 = 0x04,    // dd
            Format04 = 0x08,    // HH
            Format05 = 0x10,    // mm
            Format06 = 0x20,    // ss
            DM = Format03 | Format02,
            yyyyMMddHHmmss = Format01 | Format02 | Format03 | Format04 | Format05 | Format06,
        }

        // values of an enum with their names (DescriptionAttribute.Name, else the value's name)
        public static List<KeyValuePair<T, string>> GetItems<T>()
        {
            List<KeyValuePair<T, string>> items = new List<KeyValuePair<T, string>>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                DescriptionAttribute da = AttributesUtils.GetDescriptionAttribute(value);
                items.Add(new KeyValuePair<T, string>(value, da != null && !string.IsNullOrEmpty(da.Name) ? da.Name : value.ToString()));
            }
            return items;
        }
    }
}
