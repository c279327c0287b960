/*
 * Reads every patient from one storage profile, then reopens the same storage on a second profile
 * and walks those patients, reading each one's first and last name. Process depends on the static
 * Storage, ProfileFrom and ProfileTo fields being set before it runs. The patient list is filled
 * completely before the second Open call, so the values loaded from the first profile are still
 * held when the storage is switched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UniversalDataV4;
using UniversalDataV4.Constants;
using UniversalDataV4.Items;
using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalStorageV4.Main;
using UniversalDataV4.InfGroups;

using XUtils.DirsAndFiles;
using XUtils.Time;

using UniversalDataV4.Measure;

namespace UniversalStorageV4.Convert
{
    class ConvertMain
    {
        /// <summary>
        /// Must be assigned before Process is called, because Process reads and rewrites its
        /// PathSetup without a null check.
        /// </summary>
        public static StorageMain Storage = null;
        public static string ProfileFrom = string.Empty;
        public static string ProfileTo = string.Empty;
        public static string FileRules = string.Empty;
        
        public static void Process()
        {
            List<DataValueInfoPatient> patsFrom = new List<DataValueInfoPatient>();

            // A profile is a folder beside the storage's setup folder (XUtils.Profile).
            Storage.PathSetup = Path.Combine(Path.GetDirectoryName(Storage.PathSetup), ProfileFrom);
            Storage.Open();
            StorageDataValueInfo[] pats = Storage.GetPatients(string.Empty, string.Empty, null, false);
            foreach (var pat in pats)
            {
                // Load runs before value.dataValue is read. The cast assumes each returned entry
                // holds a DataValueInfoPatient and throws InvalidCastException otherwise.
                pat.Load();
                patsFrom.Add((DataValueInfoPatient)pat.value.dataValue);
            }

            // PathSetup now ends in ProfileFrom, so its directory name is the same parent as
            // before. ProfileTo therefore resolves to a sibling folder of ProfileFrom.
            Storage.PathSetup = Path.Combine(Path.GetDirectoryName(Storage.PathSetup), ProfileTo);
            Storage.Open();
            foreach (var patFrom in patsFrom)
            {
                string patNameFirst = Opravy.GetNameFirst(patFrom.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));
                string patNameLast = Opravy.GetNameLast(patFrom.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));
            }
        }
    }
}
