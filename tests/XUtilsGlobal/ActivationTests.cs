/*
 * Drives activation through the static app and user info objects. App sets the project, the
 * identity and the sign key globally. Activate resets the user, fills in the target and
 * credentials, and waits for AppActivationUtils.Activate. It requires the state to stop at
 * CheckUser and returns the error the check left on the user. The expiry test instead calls
 * CheckUserParams directly with its own InfoApp and InfoUser.
 */
using EvtaDor.Infos;
using EvtaDor.Security;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class ActivationTests
    {
        /// <summary>
        /// Must run before Activate, because activation reads these static values. The same sign
        /// key is passed directly in ExpiredDateIsRefused.
        /// </summary>
        private static void App()
        {
            InfoAppStatic.Info.Base.ProjName = "Strabismus";
            InfoAppStatic.Info.Base.AppNameShort = "SD";
            InfoAppStatic.Info.Base.AppIdent = "S";
            InfoAppStatic.Info.Base.System = "Win";
            InfoAppStatic.Info.Base.Language = "CZ";
            InfoAppStatic.Info.AppActivation.SignKey = "test-sign-key";
        }

        private static UserIdentAndPsw.EnumUserErr Activate(string ident, string psw)
        {
            // The user info is static and shared, so it is reset on each call and an earlier
            // attempt does not carry over into the next one.
            InfoUserStatic.Info.Reset();
            InfoUserStatic.Info.TargetArea = "Klinika";
            InfoUserStatic.Info.TargetLocation = "Praha";
            InfoUserStatic.Info.Ident = ident;
            InfoUserStatic.Info.Psw = psw;
            AppActivationUtils.Activate().Wait();
            Assert.Equal(AppActivationUtils.EnumActivationState.CheckUser, AppActivationUtils.ActivationState);
            return InfoUserStatic.Info.UserError;
        }

        [Fact]
        public void ActivateRefusesBadIdentPasswordAppAndChecksum()
        {
            App();
            // Each input is expected to be stopped by a different check, and the expected error
            // names that check. The last two cases show that a lower-case password with dashes
            // still reaches the checksum check.
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrUserIdent, Activate("01010000", "ZZZAAAAAAA"));
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrUserPswd, Activate("0101000011", "ZZZ-12"));
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrAppIdent, Activate("0101000011", "ZZQAAAAAAA"));
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrCrcPswd, Activate("0101000011", "ZZZAAAAAAA"));
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrCrcPswd, Activate("0101000011", "zzz-aa1aaaa"));
        }

        [Fact]
        public void ExpiredDateIsRefused()
        {
            InfoApp app = new InfoApp();
            app.Base.AppIdent = "S";
            InfoUser user = new InfoUser() { Ident = "0101000011", Psw = "AAZAAAAXYZ" };
            UserIdentAndPsw.CheckUserParams(app, user, "test-sign-key", false);
            Assert.Equal(UserIdentAndPsw.EnumUserErr.ErrTime, user.UserError);
            // TimeValid is filled in even though the date is refused.
            Assert.Equal(new System.DateTime(2010, 1, 31), user.TimeValid);
        }
    }
}
