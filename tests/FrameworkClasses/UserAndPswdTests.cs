/*
 * Feeds UserAndPswd.UserCheck with fixed area, location and date, then reads the static
 * actualUserState and actualUserType it leaves. Because these results are static, each assertion
 * reads only the outcome of the call just before it. Each input here is expected to be refused,
 * each with its own error state, and a refusal must also clear the licence's extra groups held in
 * InfoUserStatic.
 */
using FrameworkClasses.Common;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class UserAndPswdTests
    {
        /// <summary>
        /// Only ident, password, logged flag and app code vary; area, location and the date stay
        /// fixed, so outcomes don't depend on the clock.
        /// </summary>
        static FrameworkConstsBase.EnumUserState Check(string ident, string pswd, bool loggedYes = true, string appCode = "S")
        {
            UserAndPswd.UserCheck(appCode, new System.DateTime(2026, 1, 1),
                new SetupServer { targetArea = "CZ", targetLocation = "PRAHA", userIdent = ident, userPswd = pswd, userLoggedYes = loggedYes });
            return UserAndPswd.actualUserState;
        }

        [Fact]
        public void BadInputIsRefusedAndGetsNoUserType()
        {
            // With userLoggedYes false, no check runs and the state stays None, even for the pair
            // that reaches the checksum check below.
            Assert.Equal(FrameworkConstsBase.EnumUserState.None, Check("0101000011", "SAABAAAXYZ", loggedYes: false));
            // This ident is the first eight characters of the one used elsewhere, and it is
            // expected to fail at the ident check.
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrUserIdent, Check("01010000", "SAABAAAXYZ"));
            // The ident check passes here, so this input fails at the password check.
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrUserPswd, Check("0101000011", "SAAB-7"));
            // a made-up checksum never passes
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrCrcPswd, Check("0101000011", "SAABAAAXYZ"));
            // After a refusal no user type is set.
            Assert.Equal(FrameworkConstsBase.EnumUserType.None, UserAndPswd.actualUserType);
            // The enum order is relied on: every refusal state ranks below LoggedOK.
            Assert.True(UserAndPswd.actualUserState < FrameworkConstsBase.EnumUserState.LoggedOK);
        }

        [Fact]
        public void RefusedKeyLeavesNoExtraGroupsForTheTasks()
        {
            // Hess/Weiss read the licence's extra groups from InfoUserStatic; a refused key must not leave old ones there
            EvtaDor.Infos.InfoUserStatic.Info.ExtraGroups = EvtaDor.Security.UserIdentAndPsw.EnumAddGroups.Group1;
            // Group1 is set beforehand on purpose, so this assertion shows that the refusal resets
            // ExtraGroups to None.
            Assert.Equal(FrameworkConstsBase.EnumUserState.ErrCrcPswd, Check("0101000011", "SAABBAAXYZ"));
            Assert.Equal(EvtaDor.Security.UserIdentAndPsw.EnumAddGroups.None, EvtaDor.Infos.InfoUserStatic.Info.ExtraGroups);
        }

    }
}
