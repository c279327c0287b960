using System;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Konstanty frameworku (enumy pro tasky, aplikaci a server).
    /// Typy uzivatele a stavy loginu jsou v FrameworkConstsBase.
    /// </summary>
    public class FrameworkConstants : FrameworkConstsBase
    {
        public enum EnumAppAction
        {
            None = 0,
            Created,
            Init,
            Close
        }

        public enum EnumAutorType
        {
            None = 0
        }

        /// <summary>
        /// Komunikace se serverem - v ConfigMain je to povoleni, v DataToServer druh dat
        /// </summary>
        [Flags]
        public enum EnumCommunWithServer
        {
            None = 0,
            TaskData = 1,
            TaskInfo = 2,
            TechMsgUser = 4
        }

        public enum EnumSettingLocal
        {
            None = 0
        }

        [Flags]
        public enum EnumConfigEnable
        {
            None = 0,
            UserCode = 1,
            Monitor = 2,
            Message = 4,
            UserInfo = 8,
            DevelopCode = 16
        }

        public enum EnumDataPathType
        {
            AppProgram = 0,
            ModuleImages,
            PathModuleData
        }

        public enum EnumDirSpecial
        {
            AppTasksSetup = 0
        }

        public enum EnumSetupPathType
        {
            General = 0
        }

        /// <summary>
        /// Globalni tlacitka v UCPanelMain, ktere obsluhuje framework (Tag tlacitka)
        /// </summary>
        public enum MainControlButton
        {
            None = 0,
            Info,
            FullScr
        }

        /// <summary>
        /// Globalni tlacitka v UCPanelMain pro konfiguraci (Tag tlacitka)
        /// </summary>
        public enum EnumExtraMainButtons
        {
            None = 0,
            User,
            Cfg,
            Msg
        }

        public enum EnumKeyAction
        {
            None = 0,
            Down,
            Up
        }

        public enum EnumMouseAction
        {
            None = 0,
            Move,
            Down,
            Up,
            Wheel
        }

        public enum EnumSizeChange
        {
            None = 0,
            App,
            TaskSpace
        }

        public enum EnumSrvAppStatus
        {
            None = 0
        }

        public enum EnumSrvUsrStatus
        {
            None = 0
        }

        public enum EnumUserPermissionState
        {
            None = 0,
            Active
        }
    }
}
