using System;
using System.Linq;
using System.Collections.Generic;

using UniversalDataV3.Items;
using UniversalDataV3.PersonalInfo;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.ValuesItems;

namespace UniversalDataV3.Measure
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida pro naplneni dat pro vysledek mereni
    /// Obsahuje slovnik seznamu pro vyber pro mereni a logickou informaci o konci mereni
    /// </summary>
    public class MeasureData
    {
        protected string deviceName = string.Empty;

        protected DataValueInfoDevice device = null;

        protected DataValueInfoSet setActual = null;

        /// <summary>
        /// Maps each registered list name to the list of that name inside the active set. Values
        /// are null until AddSet or ActualSet fills them.
        /// </summary>
        protected Dictionary<string, DataValueInfoList> listNamesToLists = new Dictionary<string, DataValueInfoList>();

        /// <summary>
        /// Number of sets added since Start, or the index chosen by ActualSet. HasNext is true
        /// while it is below measureCount.
        /// </summary>
        protected int measureActual = 0;
        /// <summary>
        /// Planned number of measurements; defaults to 1.
        /// </summary>
        protected int measureCount = 1;

        /// <summary>
        /// Zjisteni, zda uz je mereni ukonceno pro dany pokus nebo setreni. Error vraci pri poskozeni dat.
        /// </summary>
        public bool Finished
        {
            get { return finished; }
            set { finished = value; }
        }

        /// <summary>
        /// Pocet mereni daneho pokusu nebo setreni. Mereni je reprezentovane setem.
        /// </summary>
        public Int32 Count
        {
            get { return measureCount; }
            set { measureCount = value; }
        }

        /// <summary>
        /// Zjisteni, zda se bude cist dalsi mereni, jestli je mozne jej ziskat
        /// </summary>
        public Boolean HasNext { get { return measureActual < measureCount; } }

        /// <summary>
        /// Poradove cislo aktualniho mereni nebo setu
        /// </summary>
        public Int32 MeasureActual { get { return measureActual; } }

        /// <summary>
        /// Pocet jiz ulozenych mereni nebo tez setu
        /// </summary>
        public Int32 MeasureCount { get { return device.Items.Count; } }

        public DateTime timeStart = DateTime.Now;
        protected Boolean finished = false;

        public UserInfo userInfo = null;
        public SupVisionInfo supVision = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MeasureData()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="deviceName"></param>
        public MeasureData(string deviceName)
        {
            this.deviceName = deviceName;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="dataListNames"></param>
        public MeasureData(string deviceName, params string[] dataListNames)
        {
            this.deviceName = deviceName;
            AddListNames(dataListNames);
        }

        /// <summary>
        /// Konstrukce pro vytvoreni dat z DataValueInfoDevice
        /// </summary>
        /// <param name="deviceIn"></param>
        public void FromDevice(DataValueInfoDevice deviceIn)
        {
            // Loaded data counts as finished and its first set is activated, so deviceIn must hold
            // at least one set.
            device = deviceIn;
            deviceName = deviceIn.Name;
            Finished = true;
            measureActual = 0;
            setActual = ActualSet(0);
        }

        /// <summary>
        /// Pridani nazvu listu dat k jiz existujicim
        /// </summary>
        /// <param name="listNames"></param>
        public void AddListNames(params string[] listNames)
        {
            // Dictionary.Add throws ArgumentException for a name already registered and
            // ArgumentNullException for a null name. A null array is ignored.
            if (listNames != null) listNames.ToList().ForEach(listName => listNamesToLists.Add(listName, null));
        }

        /// <summary>
        /// Vymazani existujicich seznamu
        /// </summary>
        public void ClearListNames()
        {
            listNamesToLists.Clear();
        }

        /// <summary>
        /// Start mereni, Nastaveni casu a priprava device.
        /// </summary>
        public void Start()
        {
            // Starts a fresh device stamped with the current time. Registered list names are kept
            // but unlinked until the first AddSet, so AddValueToList returns null before then.
            device = new DataValueInfoDevice(deviceName) { DateTime = DateTime.Now };
            Finished = false;
            measureActual = 0;
            setActual = null;
            listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = null);
        }

        /// <summary>
        /// Konec mereni
        /// </summary>
        public void End()
        {
        }

        /// <summary>
        /// Reset mereni 
        /// </summary>
        public void Reset()
        {
            // Keeps the device and its sets; only the finished flag and the person info are
            // cleared.
            finished = false;
            userInfo = null;
            supVision = null;
        }

        /// <summary>
        /// Reset dat uchovavajicich data mereni 
        /// </summary>
        public void DataReset()
        {
            finished = false;
            // After this, members that read device throw NullReferenceException until Start or
            // FromDevice. The guarded ones, GetSet, SetCount and RemoveLastSet, return null or 0,
            // or do nothing.
            device = null;
        }

        /// <summary>
        /// Cas zacatku mereni
        /// </summary>
        public DateTime TimeStart { get { return timeStart; } set { timeStart = value; } }

        /// <summary>
        /// Pokus nebo dotaznik, v sobe zahrnuje jednotliva mereni nebo setreni
        /// </summary>
        public DataValueInfoDevice Device { get { return device; } }

        /// <summary>
        /// Pridani skupinovane polozky do Device v informacni casti mereni
        /// </summary>
        /// <param name="infoGroupName">jmeno skupiny</param>
        /// <param name="dataValueExtBase">hodnota ukladaneho infa</param>
        public void DeviceAddInfoGroupItem(string infoGroupName, DataValueExtBase dataValueExtBase)
        {
            // Requires a device from Start or FromDevice; the group is created on first use.
            var infoGroup = device.InfoGroups.GetOrCreate(infoGroupName);
            infoGroup.Items.Add(dataValueExtBase);
        }

        /// <summary>
        /// Pridani skupinovane polozky do Device v informacni casti mereni
        /// </summary>
        /// <typeparam name="T">Hodnota daneho typu</typeparam>
        /// <param name="infoGroupName">jmeno skupiny</param>
        /// <param name="dataValueName">jmeno ukladane hodnoty</param>
        public T DeviceAddInfoGroupItem<T>(string infoGroupName, string dataValueName) where T : DataValueExtBase, new()
        {
            var infoGroup = device.InfoGroups.GetOrCreate(infoGroupName);
            // Returns an existing item of that name, so repeated calls do not add duplicates.
            return infoGroup.Items.GetOrCreate<T>(dataValueName);
        }

        /// <summary>
        /// Pridani setu do zarizeni a jeho aktivaci
        /// </summary>
        /// <param name="ident">Identifikace setu</param>
        public DataValueInfoSet AddSet(string ident)
        {
            // Every registered list name gets a fresh empty list in the new set, stamped now, and
            // the map then points at those lists. measureActual ends equal to the sets added since
            // Start, e.g. 3 after three calls.
            setActual = device.Items.Add(new DataValueInfoSet(ident));
            listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = setActual.Items.Add(new DataValueInfoList(key) { DateTime = DateTime.Now }));
            measureActual++;

            return setActual;
        }

        /// <summary>
        /// Aktivace indexu daneho setu
        /// </summary>
        /// <param name="index">aktivni setu</param>
        public DataValueInfoSet ActualSet(int index)
        {
            // Here measureActual becomes the index itself, e.g. 0 for the first set. Every
            // registered list name must exist in that set.
            measureActual = index;
            setActual = device.Items[index];
            listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = setActual.Items[key]);

            return setActual;
        }

        /// <summary>
        /// Vraci set s danym poradovym cislem
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public DataValueInfoSet GetSet(int number)
        {
            if (device != null)
            {
                // number is a zero-based index into the stored sets.
                return device.Items.All[number];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Smaze posledni nahrany set
        /// </summary>
        public void RemoveLastSet()
        {
            if (device != null)
            {
                if (device.Items.Count > 0)
                {
                    // Removes the newest set and reactivates the one before it; with no sets left,
                    // all lists are unlinked. Does nothing without a device or sets.
                    var setLast = device.Items[device.Items.Count - 1];

                    device.Items.Remove(setLast);
                    // Never goes below zero.
                    if (measureActual > 0) measureActual--;

                    if (device.Items.Count > 0)
                    {
                        setActual = device.Items[device.Items.Count - 1];
                        listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = setActual.Items[key]);
                    }
                    else
                    {
                        setActual = null;
                        listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = null);
                    }
                }
            }
        }

        /// <summary>
        /// Vraci vsechny jiz ulozene sety
        /// </summary>
        /// <returns>Pole setu</returns>
        public DataValueInfoSet[] GetSetAll()
        {
            return device.Items.All;
        }

        /// <summary>
        /// Pocet setu
        /// </summary>
        public int SetCount
        {
            get
            {
                try
                {
                    // Returns 0 instead of throwing when there is no device.
                    return device.Items.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Pridani listu do setu a jeho aktivace
        /// </summary>
        /// <param name="listName">Jmeno listu, v ramci setu je jedinecne</param>
        /// <returns></returns>
        public DataValueInfoList AddList(string listName)
        {
            // Requires an active set. A list added here is not in the name map, so AddValueToList
            // cannot reach it. GetList and GetValueFromList can, because they look up by name in
            // the active set.
            return setActual.Items.Add(listName);
        }

        /// <summary>
        /// Getr DataValueInfoList k aktualniho setu
        /// </summary>
        /// <param name="listName">Jmeno listu</param>
        /// <returns>List</returns>
        public DataValueInfoList GetList(string listName)
        {
            try
            {
                return setActual.Items[listName];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pridani prvku do daneho setu
        /// </summary>
        /// <param name="listName"></param>
        public DataValueExtBase AddValueToList(string listName, DataValueExtBase dataValue)
        {
            try
            {
                // Any failure gives null, e.g. an unregistered name or a list not yet linked by
                // AddSet.
                return listNamesToLists[listName].Items.Add(dataValue);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pridani hodnoty daneho typu do mereni
        /// </summary>
        /// <typeparam name="T">Typ pridavane hodnoty</typeparam>
        /// <param name="listName">Jmeno listu</param>
        /// <returns></returns>
        public T AddValueToList<T>(string listName, string valueName) where T : DataValueExtBase, new()
        {
            try
            {
                ItemsExt items = listNamesToLists[listName].Items;
                // Same failure rule as above; the value is named before it is added.
                T dveValue = new T();
                dveValue.Name = valueName;
                return (T)items.Add(dveValue);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Z danho listu vraci vybrany prvek
        /// Nutno vyuzit jen pokud hodnota je Value s informaci v jedne hodnote
        /// </summary>
        /// <param name="listName">zadany jmeno listu</param>
        /// <param name="dataIndex">poradi hodnoty v listu</param>
        /// <returns>Typ hodnoty</returns>
        public DataValueExtBase GetValueFromList(string listName, int dataIndex = 0)
        {
            try
            {
                // Null on any failure: no active set, unknown list name or index out of range.
                return setActual.Items[listName].Items[dataIndex];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Z danho listu vraci vybrany prvek
        /// Nutno vyuzit jen pokud hodnota je Value s informaci v jedne hodnote
        /// </summary>
        /// <typeparam name="T">Typ vystupu vracene hodnoty</typeparam>
        /// <param name="listName">zadany jmeno listu</param>
        /// <param name="dataIndex">poradi hodnoty v listu</param>
        /// <returns>Typ hodnoty</returns>
        public T GetValueFromList<T>(string listName, int dataIndex = 0) where T : DataValueExtBase
        {
            try
            {
                // A value of another type also gives null, because the failed cast is caught.
                return (T)setActual.Items[listName].Items[dataIndex];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Z danho listu vraci vybrany prvek
        /// Nutno vyuzit jen pokud hodnota je Value s informaci v jedne hodnote
        /// </summary>
        /// <typeparam name="T">Typ vystupu vracene hodnoty</typeparam>
        /// <param name="listName">zadany jmeno listu</param>
        /// <param name="valueName">jmeno hodnoty v listu</param>
        /// <returns>Typ hodnoty</returns>
        public T GetValueFromList<T>(string listName, string valueName) where T : DataValueExtBase
        {
            try
            {
                // Same rules as above, looked up by value name instead of index.
                return (T)setActual.Items[listName].Items[valueName];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Pridani polozky listu dat pro value se vstupni a vystupni hodnotu v ramci casu pro time valuesBase
        /// </summary>
        /// <param name="listName">řetězec začínající</param>
        /// <param name="dataIndex">poradi hodnoty v listu</param>
        /// <param name="itemTimeSpanBase">Data pro ulozeni spojena s casem</param>
        public void AddItemTimeSpanValue(string listName, int dataIndex, ItemTimeSpanValueBase itemTimeSpanBase)
        {
            ((DataValueItemsTimeSpanValueBase)(setActual.Items[listName].Items[dataIndex])).AddValue(itemTimeSpanBase);
        }

        /// <summary>
        /// z DataValueInfoPatient vytvori slovnik pro user
        /// </summary>
        /// <param name="patientUser"></param>
        public void UserFromPatient(DataValueInfoPatient patientUser)
        {
            // The existing instance is cleared and refilled rather than replaced, so anyone
            // holding userInfo sees the new data.
            if (userInfo == null)
            {
                userInfo = new UserInfo();
            }
            else
            {
                userInfo.Clear();
            }

            userInfo.FromPatientInfo(patientUser);
        }

        /// <summary>
        /// z DataValueInfoDevice vytvori slovnik pro supVision
        /// </summary>
        /// <param name="deviceSupVision"></param>
        public void SupVisionFromDevice(DataValueInfoDevice deviceSupVision)
        {
            // Same reuse rule as for userInfo.
            if (supVision == null)
            {
                supVision = new SupVisionInfo();
            }
            else
            {
                supVision.Clear();
            }

            supVision.FromDeviceInfo(deviceSupVision);
        }

        /// <summary>
        /// Prida celkove hodnoceni
        /// </summary>
        /// <param name="level">pravo k vyplneni hodnoty</param>
        /// <param name="score">hodnoceni</param>
        public void AddGlobalEvaluation(int level, double score)
        {

        }
    }
}
