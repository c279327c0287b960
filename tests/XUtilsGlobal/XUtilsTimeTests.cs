using System;
using XUtils.Enums;
using XUtils.Time;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class XUtilsTimeTests
    {
        [Fact]
        public void DateTimeToFileNameFormatsFollowTheFlags()
        {
            DateTime dt = new DateTime(2024, 1, 31, 8, 15, 7);
            // LangNone gives digits only, with no separators.
            Assert.Equal("20240131081507", TimeUtil01.DateTimeToStringIntFormat(dt, (int)EnumGlobal.EnumDateTimeFormatToFileName.yyyyMMddHHmmss, TimeUtil01.EnumDateTimeLang.LangNone));
            // DM puts the month before the day: 01 then 31.
            Assert.Equal("0131", TimeUtil01.DateTimeToStringIntFormat(dt, (int)EnumGlobal.EnumDateTimeFormatToFileName.DM));
        }

        [Fact]
        public void TimeAndDateTexts()
        {
            // Minutes do not wrap at 60: 3725 s = 62 min 5 s.
            Assert.Equal("62:05", TimeUtil01.TimeToStringMinSec(TimeSpan.FromSeconds(3725)));
            Assert.Equal("01 Dni 02 Hod 03 Min 04 Sek", TimeUtil01.TimeSpanToString(new TimeSpan(1, 2, 3, 4), TimeUtil01.EnumTimeSpanFormat.dd_Dni__hh_Hod__mm_Min__ss_Sek, TimeUtil01.EnumDateTimeLang.Cz));

            DateTime dt = new DateTime(2024, 1, 31, 8, 15, 7);
            string full = TimeUtil01.DateTimeToString(dt, TimeUtil01.EnumDateTimeFormat.DateTimeFull, TimeUtil01.EnumDateTimeLang.LangCzech);
            // The full Czech text depends on the culture, so only the year and the time parts are
            // checked. The hour is not zero-padded.
            Assert.Contains("2024", full);
            Assert.Contains("8:15:07", full);
            // The complement of Default gives the same text as DateTimeFull.
            Assert.Equal(full, TimeUtil01.DateTimeToString(dt, ~TimeUtil01.EnumDateTimeFormat.Default, TimeUtil01.EnumDateTimeLang.LangCzech));
            // Export names a device folder with the default format: nothing a Windows file name refuses
            Assert.Equal("2024-01-31 08-15-07", TimeUtil01.DateTimeToString(dt));
        }
    }
}
