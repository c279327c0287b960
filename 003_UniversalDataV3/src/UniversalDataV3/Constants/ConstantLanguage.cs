/*
 * Maps data-value types and item keys to Czech display labels through two static dictionaries.
 * Lookups that miss return the input's own text. The dictionaries are filled once when the type
 * initializes and afterwards are only read.
 */
using UniversalDataV3.Constants;
using System;
using System.Collections.Generic;

namespace UniversalDataV3.Constants
{
    public class ConstantLanguage
    {
        #region Fields (2) 

        /// <summary>
        /// Only four enum members have labels; any other member falls back to its enum name in
        /// DataValueTypeToString.
        /// </summary>
        static private Dictionary<ConstantTypes.EnumDataValueType, string> dataValueTypeToString = new Dictionary<ConstantTypes.EnumDataValueType, string>()
        {
            { ConstantTypes.EnumDataValueType.PatientInfo, "Pacient" },
            { ConstantTypes.EnumDataValueType.DeviceInfo, "Zařízení" },
            { ConstantTypes.EnumDataValueType.DataSetInfo, "Sada dat" },
            { ConstantTypes.EnumDataValueType.DataListInfo, "List dat" },
        };

        /// <summary>
        /// Keys come from ConstantItems constants and plain literals, and two keys may share one
        /// label, as NameFirst and FirstName both do. If two of the constants held the same string,
        /// the initializer's Add would throw and the type would fail to initialize.
        /// </summary>
        static private Dictionary<string, string> itemsToString = new Dictionary<string, string>()
        {
            { "Basic", "Základní"},
            { ConstantItems.Patient.InfoGroups.BasicItems.NameFirst, "Jméno"},
            { ConstantItems.Patient.InfoGroups.BasicItems.FirstName, "Jméno"},
            { ConstantItems.Patient.InfoGroups.BasicItems.NameLast, "Příjmení"},
            { ConstantItems.Patient.InfoGroups.BasicItems.LastName, "Příjmení"},
            { ConstantItems.Patient.InfoGroups.BasicItems.Ident, "Datum narození"},
            { ConstantItems.Patient.InfoGroups.BasicItems.Note, "Poznámka"},
            //DataGrid
            { "Name", "Název"},
            { "DateTime", "Datum / čas"},
            //Device
            { "Setup", "Nastavení"},
        };
        #endregion Fields 

        #region Methods (2) 

        // Public Static Methods (2) 

        static public string DataValueTypeToString(ConstantTypes.EnumDataValueType dataValueType, bool translate=true)
        {
            // A member with no entry returns its own name, so the result is never null.
            if (!dataValueTypeToString.ContainsKey(dataValueType))
            {
                return dataValueType.ToString();
            }
            return dataValueTypeToString[dataValueType];
        }

        static public string ItemToString(string itemStr, bool translate = true)
        {
            // A null itemStr makes ContainsKey throw ArgumentNullException. A known key such as
            // "Setup" returns "Nastavení", and an unknown key such as "Other" comes back
            // unchanged.
            if (!itemsToString.ContainsKey(itemStr))
            {
                return itemStr;
            }
            return itemsToString[itemStr];
        }
        #endregion Methods 
    }
}
