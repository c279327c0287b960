/*
 * Defines the numeric codes for a user's role, extra group membership, login result and task
 * visibility. EnumUserType packs the role into the low three bits, group membership into bits 8 to
 * 15 and one more flag into bit 16, so one value can carry all three.
 */
namespace FrameworkClasses.Common
{
using System;
using System.Windows;
using XUtils.DirsAndFiles;
using XUtils.Setup;
using XUtils;
    public class FrameworkConstsBase
    {
        [Flags]
        public enum EnumUserType
        {
            None             = 0x0000,
            User             = 0x0001,
            Expert           = 0x0002,
            /// <summary>
            /// Master is 0x5, which is User (0x1) plus bit 0x4, so a Master value also tests
            /// positive for the User bit.
            /// </summary>
            Master           = 0x0005,
            /// <summary>
            /// Masking with 0x7 keeps only the role bits; for example, Expert|ExtraGroup3 (0x402)
            /// &amp; 0x7 gives Expert (0x2).
            /// </summary>
            UserTypeMask     = 0x0007,

            /// <summary>
            /// The eight group flags each take one bit from 0x100 to 0x8000, so a user can belong
            /// to any mix of them.
            /// </summary>
            ExtraGroup1      = 0x0100,
            ExtraGroup2      = 0x0200,
            ExtraGroup3      = 0x0400,
            ExtraGroup4      = 0x0800,
            ExtraGroup5      = 0x1000,
            ExtraGroup6      = 0x2000,
            ExtraGroup7      = 0x4000,
            ExtraGroup8      = 0x8000,
            /// <summary>
            /// This evaluates to 0xFF00 and never overlaps UserTypeMask.
            /// </summary>
            ExtraGroupsMask  = ExtraGroup1 | ExtraGroup2 | ExtraGroup3 | ExtraGroup4 | ExtraGroup5 |
                               ExtraGroup6 | ExtraGroup7 | ExtraGroup8,

            ForThidDeviceOnly  = 0x10000,
        }
        [Flags]
        public enum EnumUserState
        {
            /// <summary>
            /// The codes fall into ranges: errors 1 to 5, login timeout or block at 10 and 11, demo
            /// modes at 15 and 16, and logged-in variants from 20 to 30.
            /// </summary>
            None            = 0,
            ErrUserIdent    = 1,
            ErrUserPswd     = 2,
            ErrCrcPswd      = 3,
            ErrAppCode      = 4,
            ErrOther        = 5,
            LoggedTimeOut   = 10,
            LoggedBolcked   = 11,
            Demo            = 15,
            DemoExpiring    = 16,
            LoggedOK        = 20,
            LoggedSpecial   = 25,
            LoggedPreSet    = 30,
        }
        public enum EnumTaskEnabled
        {
            /// <summary>
            /// Hide is 0, so it is also the default value of an uninitialized field of this type.
            /// </summary>
            Hide            = 0,
            No              = 1,
            Yes             = 2,
        }
    }
}
