/*
 * Declares three flag enumerations, for activation, application validation and user validation,
 * each of which defines only None = 0.
 */
namespace EvtaDor.Security
{
    using System;

    public class AppActConstants
    {
        [Flags]
        public enum EnumAppActFlags
        {
            None = 0,
        }
    }

    public class AppValidConstants
    {
        [Flags]
        public enum EnumAppValidFlags
        {
            None = 0,
        }
    }

    public class UserValidConstants
    {
        [Flags]
        public enum EnumUserValidFlags
        {
            None = 0,
        }
    }
}
