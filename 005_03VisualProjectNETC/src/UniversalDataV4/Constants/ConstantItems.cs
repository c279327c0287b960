/*
 * Holds the string keys of info groups and of their items, nested by the kind of info record:
 * patient, visit, measure and device. Every constant's value equals its member name, so a key
 * written elsewhere as a literal matches the constant. The group name "Basic" appears under all
 * four kinds, so the enclosing class, not the string, tells which record a key belongs to.
 */
namespace UniversalDataV4.Constants
{
    /// <summary>Names of info groups and of their items</summary>
    public static class ConstantItems
    {
        /// <summary>patient</summary>
        public static class Patient
        {
            public static class InfoGroups
            {
                /// <summary>
                /// Patient records have two groups: basic personal data and the doctor group.
                /// </summary>
                public const string Basic = "Basic";
                public const string Doctor = "Doctor";

                public static class BasicItems
                {
                    /// <summary>
                    /// The current and the older names are kept as distinct strings, so a lookup by
                    /// NameFirst never finds an item stored as FirstName; reading data written with
                    /// the older keys needs those keys.
                    /// </summary>
                    public const string NameFirst = "NameFirst";
                    public const string NameLast = "NameLast";
                    /// <summary>older name of NameFirst</summary>
                    public const string FirstName = "FirstName";
                    /// <summary>older name of NameLast</summary>
                    public const string LastName = "LastName";
                    public const string Ident = "Ident";
                    public const string Note = "Note";
                }

                public static class DoctorItems
                {
                    public const string Names = "Names";
                }
            }
        }

        /// <summary>visit</summary>
        public static class Visit
        {
            public static class InfoGroups
            {
                public const string Basic = "Basic";

                public static class BasicItems
                {
                    public const string Name = "Name";
                }
            }
        }

        /// <summary>measure</summary>
        public static class Measure
        {
            public static class InfoGroups
            {
                public const string Basic = "Basic";

                public static class BasicItems
                {
                    public const string Name = "Name";
                }
            }
        }

        /// <summary>device (one task)</summary>
        public static class Device
        {
            public static class InfoGroups
            {
                /// <summary>
                /// An alias of Names.Basic with the same value "Basic", so devices keep the
                /// InfoGroups.Basic shape of the other kinds while Names lists all five device
                /// group names.
                /// </summary>
                public const string Basic = Names.Basic;

                public static class Names
                {
                    public const string Basic = "Basic";
                    public const string SupVisor = "SupVisor";
                    public const string DeviceType = "DeviceType";
                    public const string TaskType = "TaskType";
                    public const string UserIdent = "UserIdent";
                }

                /// <summary>
                /// Item names are unique only within one group: Name occurs in four device groups
                /// and DateTime in two, so a key has to be paired with its group name.
                /// </summary>
                public static class BasicItems
                {
                    public const string Name = "Name";
                    public const string Note = "Note";
                }

                public static class SupVisorDataNames
                {
                    public const string Name = "Name";
                    public const string Address = "Address";
                    public const string Contact = "Contact";
                }

                public static class DeviceTypeDataNames
                {
                    public const string Name = "Name";
                    public const string Version = "Version";
                    public const string Desc = "Desc";
                    /// <summary>
                    /// DateTimeCreated and DateTime are separate keys of the DeviceType group.
                    /// </summary>
                    public const string DateTimeCreated = "DateTimeCreated";
                    public const string DateTime = "DateTime";
                }

                public static class TaskTypeDataNames
                {
                    public const string Title = "Title";
                    public const string TitleShort = "TitleShort";
                    public const string Type = "Type";
                    public const string SubTaskType = "SubTaskType";
                    public const string DateTime = "DateTime";
                    public const string TimeDuration = "TimeDuration";
                }

                public static class UserIdentDataNames
                {
                    public const string Area = "Area";
                    public const string Location = "Location";
                    public const string Ident = "Ident";
                }
            }
        }
    }
}
