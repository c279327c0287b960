/*
 * Records one device's measurements as a tree: a DataValueInfoDevice holds data sets, and each set
 * holds lists named by the registered list names. A typical order is to register list names
 * (constructor or AddListNames), call Start for a fresh device, then call AddSet for each
 * measurement and fill its lists through AddValueToList. FromDevice instead adopts an existing
 * device and selects its first set. The dictionary listNamesToLists is shared state: it maps each
 * registered name to that name's list in the current set, and AddSet, ActualSet and RemoveLastSet
 * refresh it. Many readers catch every exception and return null, default or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalDataV4.ValuesInfos;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesItems;

using UniversalDataV4.Items;

using UniversalDataV4.PersonalInfo;

namespace UniversalDataV4.Measure
{
    public class MeasureData
    {
       /// <summary>
       /// Name given to the device that Start creates; FromDevice replaces it with the adopted
       /// device's name.
       /// </summary>
       protected string deviceName = String.Empty;

        protected DataValueInfoDevice device;
        /// <summary>
        /// Keys are the registered list names. Values point into the current set and stay null
        /// until AddSet or ActualSet fills them.
        /// </summary>
        protected Dictionary<string, DataValueInfoList> listNamesToLists = new Dictionary<string, DataValueInfoList>();
        protected DataValueInfoSet setActual;

        /// <summary>
        /// Planned number of measurements, compared by HasNext with measureActual; e.g. with Count
        /// 3, three AddSet calls bring measureActual to 3 and HasNext turns false.
        /// </summary>
        protected int measureCount = 1;
        protected int measureActual = 0;

        protected bool finished = false;

        public bool Finished
        {
            get
            {
                return finished;
            }
            set
            {
                finished = value;    
            }
        }

        public int Count
        {
            get
            {
                return measureCount;
            }
            set
            {
                measureCount = value;
            }
        }
        public bool HasNext
        {
            get
            {
                return measureActual < measureCount;
            }
        }
        public int MeasureActual { get { return measureActual; } }
        /// <summary>
        /// Counts the sets actually in the device, not the planned Count, and needs a device to be
        /// present.
        /// </summary>
        public int MeasureCount { get { return device.Items.Count; } }



        public UserInfo userInfo;
        public SupVisionInfo supVision;

        /// <summary>
        /// Set when the object is constructed; Start does not refresh it.
        /// </summary>
        public DateTime timeStart = DateTime.Now;

        public MeasureData()
        {
        }
        public MeasureData(string deviceName)
        {
            this.deviceName = deviceName;
        }
        public MeasureData(string deviceName, params string[] dataListNames)
        {
            this.deviceName = deviceName;
            AddListNames(dataListNames);
        }
        /// <summary>
        /// ActualSet(0) then sets measureActual to 0 and caches the first set's lists, so the
        /// adopted device is read as holding at least one set that contains every registered list
        /// name.
        /// </summary>
        public void FromDevice(DataValueInfoDevice deviceIn)
        {
            device = deviceIn;
            deviceName = deviceIn.Name;

            Finished = true;
            measureActual = 0;

            setActual = ActualSet(0);
        }

        /// -------------------------------------------------------------------
        ///

        public void AddListNames(params string[] listNames)
        {
            // Registration uses Dictionary.Add, so registering an existing name throws
            // ArgumentException; a null array is ignored.
            if (listNames != null)
                listNames.ToList().ForEach(listName => listNamesToLists.Add(listName, null));
        }
        public void ClearListNames()
        {
            listNamesToLists.Clear();
        }
        /// <summary>
        /// Creates a new device stamped with the current time and drops the cached list references.
        /// The registered names themselves are kept for the next AddSet.
        /// </summary>
        public void Start()
        {
            device = new DataValueInfoDevice(deviceName) { DateTime = DateTime.Now };
            Finished = false;
            measureActual = 0;
            setActual = null;
            listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = null);
        }
        public void End()
        {
        }
        /// <summary>
        /// Clears the finished flag and the user and supervision info but keeps the recorded
        /// device; DataReset does the reverse.
        /// </summary>
        public void Reset()
        {
            finished = false;

            userInfo = null;
            supVision = null;
        }
        /// <summary>
        /// Once the device is null, SetCount returns 0 and GetSet returns null, but AddSet and
        /// GetSetAll need Start or FromDevice first.
        /// </summary>
        public void DataReset()
        {
            finished = false;

            device = null;
        }

        /// -------------------------------------------------------------------
        /// C a s     z a c a t k u 

        public DateTime TimeStart
        {
            get
            {
                return timeStart;
            }
            set
            {
                timeStart = value;
            }
        }
        public DataValueInfoDevice Device
        {
            get
            {
                return device;
            }
        }

        /// -------------------------------------------------------------------
        ///

        public void DeviceAddInfoGroupItem(string infoGroupName, DataValueExtBase dataValueExtBase)
        {
            // The group is created on demand; the value is added without checking its name.
            device.InfoGroups.GetOrCreate(infoGroupName).Items.Add(dataValueExtBase);
        }
        /// <summary>
        /// Returns the existing value of that name in the group, or a new one of type T.
        /// </summary>
        public T DeviceAddInfoGroupItem<T>(string infoGroupName, string dataValueName) where T : DataValueExtBase, new()
        {
            return device.InfoGroups.GetOrCreate(infoGroupName).Items.GetOrCreate<T>(dataValueName);
        }

        /// -------------------------------------------------------------------
        /// S e t   v   D e v i c e

        // Pridani datove sady
        //
        public DataValueInfoSet AddSet(string ident)
        {
            // Needs a device from Start or FromDevice. For each registered name, a new list
            // stamped now is added to the new set and cached, then measureActual advances, e.g.
            // from 0 to 1 after the first set.
            setActual = device.Items.Add(new DataValueInfoSet(ident));
            listNamesToLists.Keys.ToList().ForEach
            (
                key => listNamesToLists[key] = setActual.Items.Add(new DataValueInfoList(key) { DateTime = DateTime.Now })
            );

            measureActual++;
            return setActual;
        }

        // Aktualni datova sada
        //
        public DataValueInfoSet ActualSet(int index)
        {
            // posun dalsi
            //
            measureActual = index;

            setActual = device.Items[index];

            listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = setActual.Items[key]);
            return setActual;
        }
        /// <summary>
        /// Null without a device. The sets come back as an array, so a number outside the range
        /// throws IndexOutOfRangeException.
        /// </summary>
        public DataValueInfoSet GetSet(int number)
        {
            if (device != null)
            {
                return device.Items.All[number];
            }
            return null;
        }
        /// <summary>
        /// Removes the last set, moves measureActual back by one but not below zero, and makes the
        /// new last set current with its lists re-cached.
        /// </summary>
        public void RemoveLastSet()
        {
            if (device != null && device.Items.Count > 0)
            {
                DataValueInfoSet dataValueInfoSet = device.Items[device.Items.Count - 1];
                device.Items.Remove(dataValueInfoSet);
                if (measureActual > 0) measureActual--;
                setActual = device.Items[device.Items.Count - 1];
                listNamesToLists.Keys.ToList().ForEach(key => listNamesToLists[key] = setActual?.Items[key]);

            }
        }
        public DataValueInfoSet[] GetSetAll()
        {
            return device.Items.All;
        }

        // Pocet dostupnych datovych sad
        //
        public int SetCount
        {
            get
            {
                try
                {
                    return device.Items.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// -------------------------------------------------------------------
        /// S e t  x  L i s t

        // Vrati data list z posledni data setu
        // 
        public DataValueInfoList AddList(string listName)
        {
            return setActual.Items.Add(listName);
        }

        //  Vrati pozadovanou datalist posledni data sety
        //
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

        /// -------------------------------------------------------------------
        /// S e t  x  L i s t  x  V a l u e 

        // Promenne v poslednim setu v pozadovanem listu
        // 
        public DataValueExtBase AddValueToList(string listName, DataValueExtBase dataValue)
        {
            try
            {
                return listNamesToLists[listName].Items.Add(dataValue);
            }
            catch
            {
                return null;
            }
        }

        // Promenna v poslednim setu v pozadovanem listu v nelevnejsim datovem typu
        //
        public T AddValueToList<T>(string listName, string valueName) where T : DataValueExtBase, new()
        {
            try
            {
                ItemsExt items = listNamesToLists[listName].Items;

                T item = new T();
                item.Name = valueName;
                return (T)items.Add(item);
            }
            catch
            {
                return default(T);
            }
        }

        // Promena v poslednim setu v pozadovanem listu
        //
        public DataValueExtBase GetValueFromList(string listName, int dataIndex = 0)
        {
            try
            {
                return setActual.Items[listName].Items[dataIndex];
            }
            catch 
            {
                return null;
            }
        }

        // Promena v poslednim setu v pozadovanem listu
        //
        public T GetValueFromList<T>(string listName, int dataIndex = 0) where T : DataValueExtBase
        {
            try
            {
                return (T)setActual.Items[listName].Items[dataIndex];
            }
            catch 
            {
                return default(T);
            }
        }

        // Promena v poslednim setu v pozadovanem listu
        //
        public T GetValueFromList<T>(string listName, string valueName) where T : DataValueExtBase
        {
            try
            {
                return (T)setActual.Items[listName].Items[valueName];
            }
            catch 
            {
                return default(T);
            }
        }

        // Pridani promenne do ItemsTimeSpan
        // 
        public void AddItemTimeSpanValue(string listName, int dataIndex, ItemTimeSpanValueBase itemTimeSpanBase)
        {
            DataValueItemsTimeSpanValueBase valuesItemsTimeSpanBase = (DataValueItemsTimeSpanValueBase)setActual.Items[listName].Items[dataIndex];
            valuesItemsTimeSpanBase.AddValue(itemTimeSpanBase);
        }

        /// -------------------------------------------------------------------
        /// I n f o    M e a s u r e 

        public void UserFromPatient(DataValueInfoPatient patientUser)
        {
            if (patientUser == null)
            {
                return;
            }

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
        /// Creates or clears supVision and then fills it from the device; the argument is passed on
        /// without a null check.
        /// </summary>
        public void SupVisionFromDevice(DataValueInfoDevice deviceSupVision)
        {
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
        public void AddGlobalEvaluation(int level, double score)
        {
        }

    }
}
