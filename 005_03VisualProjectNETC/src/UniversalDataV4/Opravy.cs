using UniversalDataV4.Constants;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Values;

namespace UniversalDataV4
{
    /// <summary>Corrections: patient names stored under the current or the older item names</summary>
    public static class Opravy
    {
        /// <summary>first name from the patient's Basic info group</summary>
        public static string GetNameFirst(this InfoGroup infoGroup)
        {
            return GetName(infoGroup, ConstantItems.Patient.InfoGroups.BasicItems.NameFirst, ConstantItems.Patient.InfoGroups.BasicItems.FirstName);
        }

        /// <summary>last name from the patient's Basic info group</summary>
        public static string GetNameLast(this InfoGroup infoGroup)
        {
            return GetName(infoGroup, ConstantItems.Patient.InfoGroups.BasicItems.NameLast, ConstantItems.Patient.InfoGroups.BasicItems.LastName);
        }

        private static string GetName(InfoGroup infoGroup, string name, string nameOld)
        {
            var item = infoGroup.Items.Get<DataValuePrimitiveString>(name) ?? infoGroup.Items.Get<DataValuePrimitiveString>(nameOld);
            return item == null ? string.Empty : item.Value;
        }
    }
}
