using System;
using System.Linq;

namespace FrameworkClasses.TaskBase {
    public class TaskConstants {

        public const int TimerDefaultSpeed = 300;

        /// <summary>
        /// format datumu vytvoreni ulohy (EnumTaskDescItem.Created)
        /// </summary>
        public const string formatDate = "yyyy'y'MM'm'dd'd'";

        public enum EnumTaskVersionType { None, Version1 };

        public enum EnumTaskVersionSubType { None };

        /// <summary>
        /// verze ulohy (EnumTaskDescItem.Version) z typu a podtypu
        /// </summary>
        public static Version VersionPackAge(EnumTaskVersionType versionType, int versionSubType) {
            // The type becomes Major and the subtype becomes Minor; Build and Revision are always
            // 0. For example, Version1 with subtype 2 gives 1.2.0.0.
            return new Version((int)versionType, versionSubType, 0, 0);
        }

        /// <summary>
        /// Flags enum, so enabled configuration features combine with bitwise OR. Adaptation is the
        /// only defined bit.
        /// </summary>
        [Flags]
        public enum EnumConfigurationEnable {
            None = 0,
            Adaptation = 1 << 0,
        }

        public enum EnumControlAction { None, Minus, Plus };

        /// <summary>
        /// Each default info item has its own bit, so any set of them fits in one value. Bits 0..7
        /// are in use, so State|Time is 9.
        /// </summary>
        [Flags]
        public enum EnumInfoItemDefault {
            None = 0,
            State = 1 << 0,
            Level = 1 << 1,
            Score = 1 << 2,
            Time  = 1 << 3,
            Patient  = 1 << 4,
            Title    = 1 << 5,
            DateTime = 1 << 6,
            Task     = 1 << 7,
        }

        public enum EnumLevelChange { None, Up, Down };

        /// <summary>
        /// Each Int request pairs with one allowed EnumTaskOnReturn code: IntStart with ToNew,
        /// IntNext with ToStart, IntStop with ToNext, IntFinish with ToStop. Those codes fill the
        /// low byte (ToMask = 255) and can be OR-ed with OK (bit 16) or MeasureBegin (bit 17). For
        /// example, OK|ToNext is 65539.
        /// </summary>
        public enum EnumTaskAction { None,
            /// <summary>
            /// create task
            /// </summary>
            IntNew,
            /// <summary>
            /// exec start
            /// </summary>
            UsrStart,
            /// <summary>
            /// request start
            /// </summary>
            IntStart,
            /// <summary>
            /// exec next
            /// </summary>
            UsrNext,
            /// <summary>
            /// request next
            /// </summary>
            IntNext,
            /// <summary>
            /// exec stop
            /// </summary>
            UsrStop,
            /// <summary>
            /// request stop
            /// </summary>
            IntStop,
            /// <summary>
            /// The only return code accepted for IntFinish is ToStop.
            /// </summary>
            IntFinish,
            /// <summary>
            /// The detail for IntData travels as an EnumTaskActionExtra value.
            /// </summary>
            IntData,
            /// <summary>
            /// if return can be only ToOK or ToStop
            /// </summary>
            ExtReturn
        };

        /// <summary>
        /// with IntData
        /// </summary>
        public enum EnumTaskActionExtra { None = 0, Skip, CameraExternal,
            /// <summary>
            /// return Help=n from set task
            /// </summary>
            Help,
            /// <summary>
            /// screen is updated in new layout
            /// </summary>
            LayoutUpdated,
        };

        /// <summary>
        /// return from task (right open)
        /// </summary>
        public enum EnumTaskOnReturn : uint { None = 0,
            /// <summary>
            /// create new task only, do not excute start
            /// (for IntStart only)
            /// </summary>
            ToNew   = 1,
            /// <summary>
            /// return to start after meet request  on next
            /// (for IntNext only)
            /// will not work if task have function executive part
            /// </summary>
            ToStart = 2,
            /// <summary>
            /// return to next after request stop
            /// or error or normal operations
            /// (for IntStop only)
            /// </summary>
            ToNext  = 3,
            /// <summary>
            /// return to stop after request finish
            /// (for IntFinish only)
            /// </summary>
            ToStop  = 4,
            /// <summary>
            /// return to finish result one of
            /// </summary>
            ToFinish= 5,
            /// <summary>
            /// mask of to communication only
            /// </summary>
            ToMask  =(1 << 8) - 1,
            /// <summary>
            /// return normal end task actions without fails
            /// (for start and not set return flag with require return result depends on task action)
            /// return status TaskConstants.EnumUserResult.OK
            /// </summary>
            OK      = 1 << 16,
            /// <summary>
            /// task begins its own measure (without OK the state is not changed)
            /// </summary>
            MeasureBegin = 1 << 17,
        }

        public enum EnumTaskState { None, Create, Load, Init, Ready, Run, Stop, Finish, Close }

    }

    /// <summary>
    /// paramSimple holds one untyped task parameter. It stays null when the parameterless
    /// constructor is used.
    /// </summary>
    public class TaskParamsBase {

        public object paramSimple = null;

        [Flags]
        public enum EnumSettings { None = 0, DataSend = 1 << 0, };

        /// <summary>
        /// Flag set with DataSend as its only defined bit. It stays None unless the caller sets it.
        /// </summary>
        public EnumSettings moduleServer = EnumSettings.None;

        public TaskParamsBase() { }
        public TaskParamsBase(object taskParamIn) {
            this.paramSimple = taskParamIn;
        }
    }
}
