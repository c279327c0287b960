/*
 * Runs a two-step activation check of the current user against the current application and records
 * the outcome in two static properties. Activate first checks the credentials with the
 * application's sign key, then applies the user's type and groups. Each step reports failure
 * through InfoUserStatic.Info.UserError, and either failure stops the check with CheckUser.
 * DeActivate resets the user info and both states.
 */
namespace EvtaDor.Security
{
    using System.Threading.Tasks;

    using XUtils.Controls;
    using EvtaDor.Infos;

    /// <summary>
    /// Activation of the application by user ident and password (checked by UserIdentAndPsw)
    /// </summary>
    public static class AppActivationUtils
    {
        public enum EnumActivationState
        {
            [Description(Name = "Neaktivováno")]
            None,

            [Description(Name = "Chyba uživatele")]
            CheckUser,

            [Description(Name = "Aktivováno")]
            DoneActive,
        }

        public static EnumActivationState ActivationState
        {
            get;
            private set;
        } = EnumActivationState.None;

        public static EnumValidationState ActivationError
        {
            get;
            private set;
        } = EnumValidationState.None;

        /// <summary>
        /// Check of the user (InfoUserStatic) for this application (InfoAppStatic)
        /// </summary>
        public static Task Activate()
        {
            // Both states are cleared first, so a failed attempt never leaves an earlier
            // DoneActive or DataOK visible.
            ActivationState = EnumActivationState.None;
            ActivationError = EnumValidationState.None;

            // 1 - ident, psw, crc, time
            UserIdentAndPsw.CheckUserParams(InfoAppStatic.Info, InfoUserStatic.Info, InfoAppStatic.Info.AppActivation.SignKey);
            if (InfoUserStatic.Info.UserError != UserIdentAndPsw.EnumUserErr.None)
            {
                // On failure ActivationError stays None; the detail is left in UserError.
                ActivationState = EnumActivationState.CheckUser;
                // The check runs synchronously; returning a completed task only lets callers await
                // it.
                return Task.CompletedTask;
            }

            // 2 - user type, groups
            UserIdentAndPsw.SetUserParams(InfoUserStatic.Info);
            if (InfoUserStatic.Info.UserError != UserIdentAndPsw.EnumUserErr.None)
            {
                ActivationState = EnumActivationState.CheckUser;
                return Task.CompletedTask;
            }

            ActivationState = EnumActivationState.DoneActive;
            ActivationError = EnumValidationState.DataOK;
            return Task.CompletedTask;
        }

        public static void DeActivate()
        {
            InfoUserStatic.Info.Reset();
            ActivationState = EnumActivationState.None;
            ActivationError = EnumValidationState.None;
        }
    }
}
