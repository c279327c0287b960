/*
 * Checks that enum display names come from the description attribute, through AttributesUtils,
 * Enum01.EnumToString and EnumGlobal.GetItems.
 */
using EvtaDor.Enum;
using EvtaDor.Security;
using XUtils.Controls;
using XUtils.Enums;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class XUtilsControlsTests
    {
        [Fact]
        public void EnumNamesComeFromTheDescriptionAttribute()
        {
            Assert.Equal("Admin", AttributesUtils.GetDescriptionAttribute(UserIdentAndPsw.EnumUserType.RegAdmin).Name);
            Assert.Equal("Error(Internet1)", Enum01.EnumToString(EnumValidationState.ErrValWWW));
            // DM has no description attribute, so null is expected rather than the member name.
            Assert.Null(AttributesUtils.GetDescriptionAttribute(EnumGlobal.EnumDateTimeFormatToFileName.DM));
            Assert.Contains(EnumGlobal.GetItems<UserIdentAndPsw.EnumUserType>(), item => item.Key == UserIdentAndPsw.EnumUserType.RegAdmin && item.Value == "Admin");
        }
    }
}
