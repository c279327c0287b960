using System;
using System.Collections.Generic;
using UniversalDataV3;
using UniversalDataV3.Constants;
using UniversalDataV3.Files;
using UniversalDataV3.Items;
using UniversalDataV3.Node;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;
using UniversalStorageV3.Main;
using UniversalDataV3.InfGroups;
using UniversalStorageV3.Convert.CWA_EG6_EEG24;

using XUtils;
using XUtils.DirsAndFiles;
using XUtils.Extern;
using XUtils.MultiLanguages;
using XUtils.StringX;
using XUtils.Time;
using XUtils.VersionsManager;

using UniversalDataV3.Time;
using UniversalDataV3.Hz;
using UniversalDataV3.Measure;
using UniversalDataV3.Math;

namespace UniversalStorageV3.Convert
{
    class ConvertMain
    {
        public static StorageMain Storage = null;
        public static string ProfileFrom = string.Empty;
        public static string ProfileTo = string.Empty;
        public static string FileRules = string.Empty;
        
        public static void Process()
        {
            List<DataValueInfoPatient> patsFrom = new List<DataValueInfoPatient>();

            Storage.ProfileName = ProfileFrom;
            StorageDataValueInfo[] pats = Storage.GetPetients(string.Empty, string.Empty, false);
            foreach (var pat in pats)
            {
                pat.Load();
                patsFrom.Add((DataValueInfoPatient)pat.value.dataValue);
            }

            Storage.ProfileName = ProfileTo;
            foreach (var patFrom in patsFrom)
            {
                string patNameFirst = Opravy.GetNameFirst(patFrom.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));
                string patNameLast = Opravy.GetNameLast(patFrom.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));
            }
        }
    }
}
