using FrameworkClasses.Common;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class UserAndPswdTests
    {
        static FrameworkConstsBase.EnumUserState Check(string ident, string pswd, bool loggedYes = true, string appCode = "S")
        {
            UserAndPswd.UserCheck(appCode, new System.DateTime(2026, 1, 1),
                new SetupServer { targetArea = "CZ", targetLocation = "PRAHA", userIdent = ident, userPswd = pswd, userLoggedYes = loggedYes });
            return UserAndPswd.actualUserState;
        }

        [Fact]
        public void BadInputIsRefusedAndGetsNoUserType()
        {
            Assert.Equal(FrameworkConstsBase.EnumUserState.None, Check("0101000011", "SAABAAAXYZ", loggedYes: false));
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrUserIdent, Check("01010000", "SAABAAAXYZ"));
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrUserPswd, Check("0101000011", "SAAB-7"));
            // a made-up checksum never passes
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrCrcPswd, Check("0101000011", "SAABAAAXYZ"));
            Assert.Equal(FrameworkConstsBase.EnumUserType.None, UserAndPswd.actualUserType);
            Assert.True(UserAndPswd.actualUserState < FrameworkConstsBase.EnumUserState.LoggedOK);
        }

        [Fact]
        public void PreSetCodeGetsTypeLevelAndExpiry()
        {
            // preSet (codes given by the configuration) skips only the checksum, the other rules stay
            UserAndPswd.preSet = true;
            try
            {
                Assert.Equal(FrameworkConstsBase.EnumUserState.LoggedPreSet, Check("0101000010", "SAAABAAAAA"));
                Assert.Equal(FrameworkConstsBase.EnumUserType.User | FrameworkConstsBase.EnumUserType.ExtraGroup1,
                    UserAndPswd.actualUserType);
                Check("0101000005", "ZAAAAAAAAA");
                Assert.Equal(FrameworkConstsBase.EnumUserType.Expert, UserAndPswd.actualUserType);
                Assert.Equal(FrameworkConstsBase.EnumUserState.ErrAppCode, Check("0101000010", "XAAAAAAAAA"));
                // valid to 2012-01 (B = year index 1)
                Assert.Equal(FrameworkConstsBase.EnumUserState.LoggedTimeOut, Check("0101000010", "SBAAAAAAAA"));
            }
            finally
            {
                UserAndPswd.preSet = false;
            }
        }
    }
}
