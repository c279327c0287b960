/*
 * Exposes a static facade over a StorageMain tree in which a patient node holds visits, a visit
 * holds measures, a measure holds devices, and a device holds sets, then lists, then optional
 * items, then data values. Start must run first, because every other call reads the Storage field
 * it creates. A typical session is: PatientSetActive, then one of the DeviceSelect methods to fill
 * the shared devices list, then DeviceSetActive or DeviceToFirst/DeviceToNext to move deviceIndex,
 * then the Set, List, Item and Data calls that resolve identifiers under devices[deviceIndex].
 * Most public methods catch their exceptions. They may show the exception in a MessageBox, and
 * then report failure as -1, null, false or valid = false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalDataV4;
using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.InfGroups;
using UniversalStorageV4.Main;
using System.Windows;
using UniversalDataV4.Constants;

namespace UniversalStorage.MatlabV1
{
    public partial class MatlabMain
    {
        /// <summary>
        /// When true, each catch block below shows the full exception text in a MessageBox titled
        /// with the calling method before returning its failure value; when false, failures are
        /// reported only through those return values.
        /// </summary>
        public static bool ShowExceptions { get; set; }

        /// <summary>
        /// Created by Start and used by every other call; before Start, the guarded methods land in
        /// their catch path, while Configure and DeviceSelectByUser have no catch and let the
        /// exception reach the caller.
        /// </summary>
        static StorageMain Storage = null;
        /// <summary>
        /// Active patient node, set by PatientSetActive; the device pre-queries and name-based
        /// selections look only at its first visit's first measure.
        /// </summary>
        static DataNodeBase nodePatient = null;
        /// <summary>
        /// Selected devices that deviceIndex points into; ByName/ByNameAndNote replace the list,
        /// DeviceSelectByUser clears and refills it, DevicesSelectAddByIndex appends to it and
        /// DeviceSelectClear empties it.
        /// </summary>
        static List<DataValueInfoDevice> devices = new List<DataValueInfoDevice>();
        /// <summary>
        /// Zero-based position in devices used by all Set, List, Item and Data calls; the selection
        /// methods leave it unchanged, so call DeviceToFirst or DeviceSetActive after a new
        /// selection.
        /// </summary>
        static int deviceIndex = 0;
        /// <summary>
        /// When true, each caller-supplied index is decremented once before use, e.g. 1 becomes
        /// element 0; deviceIndex itself is always stored zero-based.
        /// </summary>
        static bool indexFromOne = false;

        /// <summary>
        /// Patient names returned by PatientPreGetInfo; when valid is false the lookup failed and
        /// both names stay null.
        /// </summary>
        public struct InfoPatient
        {
            public bool valid;
            public string nameFirst;
            public string nameLast;
        }

        /// <summary>
        /// Device summary; time keeps default(DateTime) when the device has no stored date, and
        /// text fields that could not be read are set to empty strings rather than clearing valid.
        /// </summary>
        public struct InfoDevice
        {
            public bool valid;
            public string name;
            public DateTime time;
            public string note;
            public string SubTaskType;
        }

        /// <summary>
        /// Name and timestamp of one data value, filled by DataGetInfo; valid is false when the
        /// value could not be resolved.
        /// </summary>
        public struct InfoData
        {
            public bool valid;
            public string name;
            public DateTime time;
        }

        /// <summary>
        /// Builds the setup path from the folder of the executing assembly plus "Setup" plus
        /// dirConfig, e.g. dirConfig "A" gives &lt;assemblyFolder&gt;\Setup\A, and sets MinLevel to
        /// All before opening.
        /// </summary>
        public static void Start(string dirConfig)
        {
            Storage = new StorageMain()
            {
                MinLevel = DataNodeBase.EnumType.All,
                PathSetup = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                                                   "Setup",
                                                   dirConfig),
                PathData = string.Empty,
            };
            // Open runs after the initializer, so it sees the paths and MinLevel set above.
            Storage.Open();
        }

        /// <summary>
        /// Passes straight to Storage.Configure with no catch, so it requires Start and lets
        /// exceptions propagate.
        /// </summary>
        public static void Configure()
        {
            Storage.Configure();
        }

        /// <summary>
        /// Any nonzero argument, negative values included, switches to one-based indexing; the new
        /// mode is returned and affects only later calls.
        /// </summary>
        public static bool IndexSetFrom(int param = 0)
        {
            if (param == 0)
                indexFromOne = false;
            else indexFromOne = true;

            return indexFromOne;
        }

        #region Patient

        /// <summary>
        /// Counts the root's children, i.e. the patients, as a double; returns -1 on failure, e.g.
        /// before Start.
        /// </summary>
        public static double PatientPreGetCount()
        {
            try
            {
                return Storage.DataNodeRoot.ChildrenCount();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetPrePatientCount");

                return -1;
            }
        }

        /// <summary>
        /// Reads one patient's names without changing the active patient. An out-of-range index
        /// makes ElementAt throw, and a child whose Value is not DataValueInfoPatient fails the
        /// cast; both cases end as valid = false.
        /// </summary>
        public static InfoPatient PatientPreGetInfo(int indexPatient)
        {
            if (indexFromOne)
                indexPatient -= 1;

            try
            {
                // This local shadows the static nodePatient, which is why this method leaves the
                // active patient untouched.
                DataNodeBase nodePatient = Storage.DataNodeRoot.GetChildren().ElementAt(indexPatient);

                if (nodePatient == null)
                    throw new InvalidOperationException();

                // Names come from the patient's Basic info group through the Opravy helpers, the
                // same source the name-based PatientSetActive compares against.
                var basic = (((DataValueInfoPatient)nodePatient.Value).InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));

                InfoPatient info = new InfoPatient() { valid = true };
                info.nameFirst = Opravy.GetNameFirst(basic);
                info.nameLast = Opravy.GetNameLast(basic);

                return info;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetPrePatientInfo");

                return new InfoPatient() { valid = false };
            }
        }

        /// <summary>
        /// Selects the active patient by position; on an exception it clears nodePatient, so later
        /// device calls return -1 or false until a patient is set again. Example: with
        /// indexFromOne, an argument of 0 becomes -1, ElementAt throws, and the result is false
        /// with no active patient.
        /// </summary>
        public static bool PatientSetActive(int indexPatient)
        {
            if (indexFromOne)
                indexPatient -= 1;

            try
            {
                nodePatient = Storage.DataNodeRoot.GetChildren().ElementAt(indexPatient);

                if (nodePatient != null)
                    return true;
                else return false;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - SetPatientActive");

                nodePatient = null;
                return false;
            }
        }

        /// <summary>
        /// Blank or null arguments act as wildcards, and non-blank ones must match exactly
        /// (case-sensitive); the first patient in child order that matches wins, so two blank
        /// arguments pick the first patient. When nothing matches or an exception occurs, the
        /// previous active patient is kept, unlike the index overload.
        /// </summary>
        public static bool PatientSetActive(string nameLast, string nameFirst)
        {
            try
            {
                foreach (var patient in Storage.DataNodeRoot.GetChildren())
                {
                    var basic = (((DataValueInfoPatient)patient.Value).InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic));

                    var f = Opravy.GetNameFirst(basic);
                    var l = Opravy.GetNameLast(basic);

                    if ((string.IsNullOrWhiteSpace(nameFirst) || (nameFirst == f)) &&
                        (string.IsNullOrWhiteSpace(nameLast) || (nameLast == l)))
                    {
                        nodePatient = patient;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - SetPatientActive");

                return false;
            }
        }

        #endregion

        #region Device

        /// <summary>
        /// Counts the devices stored under the active patient, not the selected list; returns -1
        /// when no patient is active or when indexing the first visit or measure throws.
        /// </summary>
        public static double DevicePreGetCount(string nameDevice = null)
        {
            try
            {
                if (nodePatient == null)
                    return -1;

                // Only visits[0] and then measures[0] are examined; devices in other visits or
                // measures are not reached by any of the patient-based device methods.
                DataNodeBase[] visits = nodePatient.GetChildren();
                DataNodeBase[] measures = visits[0].GetChildren();

                return measures[0].ChildrenCount();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetPreDeviceCount");

                return -1;
            }
        }

        /// <summary>
        /// Reads one stored device's name, date and note without loading or selecting it;
        /// SubTaskType is left null here. A missing info item only empties that field, while a bad
        /// index or no active patient gives valid = false.
        /// </summary>
        public static InfoDevice DevicePreGetInfo(int indexDevice)
        {
            if (indexFromOne)
                indexDevice -= 1;

            try
            {
                if (nodePatient == null)
                    throw new InvalidOperationException();

                DataNodeBase[] visits = nodePatient.GetChildren();
                DataNodeBase[] measures = visits[0].GetChildren();

                // An index past the measure's device count throws here and is turned into valid =
                // false by the outer catch.
                DataValueInfoDevice device = (DataValueInfoDevice)measures[0].GetChildren()[indexDevice].Value;

                if (device == null)
                    throw new InvalidOperationException();

                InfoDevice info = new InfoDevice() { valid = true };

                try
                {
                    info.name = device.
                        InfoGroups.GetGroupAndItem<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.Names.Basic,
                                                                             ConstantItems.Device.InfoGroups.BasicItems.Name).
                        ToString();
                }
                catch
                {
                    info.name = string.Empty;
                }

                // The date is copied only when DateTimeXMLSpecified is set; otherwise time keeps
                // its default value.
                if (device.DateTimeXMLSpecified)
                    info.time = device.DateTime;

                try
                {
                    info.note = (device.
                        InfoGroups.
                        GetGroupAndItem<DataValuePrimitiveString>(
                                                ConstantItems.Device.InfoGroups.Names.Basic,
                                                ConstantItems.Device.InfoGroups.BasicItems.Note)).
                        Value;
                }
                catch
                {
                    info.note = string.Empty;
                }

                return info;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetPreDeviceInfo");

                return new InfoDevice() { valid = false };
            }
        }

        /// <summary>
        /// Clears the selection first and then opens the storage selection dialog, so a null result
        /// leaves an empty list and returns 0. A non-blank deviceName is first stored in
        /// Storage.DeviceName. There is no catch, so exceptions reach the caller.
        /// </summary>
        public static double DeviceSelectByUser(string deviceName = null)
        {
            if (!string.IsNullOrWhiteSpace(deviceName))
                Storage.DeviceName = deviceName;

            devices.Clear();
            DataValueInfoDevice[] selected = Storage.SelectData("Vyber Dat", true);
            if (selected != null)
                devices.AddRange(selected);

            return devices.Count;
        }

        /// <summary>
        /// A null name selects every device under the first measure; otherwise `!(a != b)` keeps
        /// only the devices whose Name equals the argument. The list is built separately and
        /// assigned only after the loop, so an exception leaves the earlier selection in place and
        /// returns -1.
        /// </summary>
        public static double DeviceSelectByName(string nameDevice = null)
        {
            try
            {
                if (nodePatient == null)
                    return -1;

                DataNodeBase[] visits = nodePatient.GetChildren();
                DataNodeBase[] measures = visits[0].GetChildren();

                List<DataValueInfoDevice> list = new List<DataValueInfoDevice>();

                foreach (DataNodeBase device in measures[0].GetChildren())
                {
                    if ((nameDevice == null) || !(device.Value.Name != nameDevice))
                    {
                        // Load runs before the value is stored, so the later Set/List/Data calls
                        // can walk the device's contents.
                        device.Load();
                        list.Add((DataValueInfoDevice)device.Value);
                    }
                }

                devices = list;
                return devices.Count;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - SelectDevicesByName");

                return -1;
            }
        }

        /// <summary>
        /// Filters by name as DeviceSelectByName does, then by note. A null deviceNoteIn accepts
        /// every note. Otherwise the Basic/Note item must exist and its Value must equal the
        /// argument. Devices whose note cannot be read are kept only when no note filter is given.
        /// </summary>
        public static double DeviceSelectByNameAndNote(string deviceNameIn = null, string deviceNoteIn = null)
        {
            try
            {
                if (nodePatient == null)
                    return -1;

                DataNodeBase[] visits = nodePatient.GetChildren();
                DataNodeBase[] measures = visits[0].GetChildren();

                List<DataValueInfoDevice> list = new List<DataValueInfoDevice>();

                foreach (DataNodeBase device in measures[0].GetChildren())
                {
                    if ((deviceNameIn == null) || !(device.Value.Name != deviceNameIn))
                    {
                        try
                        {
                            var note =
                                (((DataValueInfoDevice)device.Value).
                                    InfoGroups.
                                    GetGroupAndItem<DataValuePrimitiveString>(
                                            ConstantItems.Device.InfoGroups.Names.Basic,
                                            ConstantItems.Device.InfoGroups.BasicItems.Note));

                            // Example: deviceNoteIn "x" and a device note of "y" skips the device,
                            // while deviceNoteIn null keeps it whatever its note is.
                            if ((deviceNoteIn != null))
                            {
                                if ((note == null) || (note.Value != deviceNoteIn))
                                    continue;
                            }
                        }
                        catch
                        {
                            // Reading the note threw, e.g. the info group is absent; with a note
                            // filter the device is treated as not matching.
                            if (deviceNoteIn != null)
                                continue;
                        }

                        device.Load();
                        list.Add((DataValueInfoDevice)device.Value);
                    }
                }

                devices = list;
                return devices.Count;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - SelectDevicesByNameAndNote");

                return -1;
            }
        }

        /// <summary>
        /// Empties the selection but leaves deviceIndex as it was.
        /// </summary>
        public static void DeviceSelectClear()
        {
            devices.Clear();
        }

        /// <summary>
        /// Appends one stored device, loaded, to the current selection without checking for
        /// duplicates, so the same device can be added twice. The int index is narrowed to ushort
        /// for GetChild, and any exception returns false.
        /// </summary>
        public static bool DevicesSelectAddByIndex(int indexDevice)
        {
            if (indexFromOne)
                indexDevice -= 1;

            try
            {
                if (nodePatient == null)
                    return false;

                DataNodeBase[] visits = nodePatient.GetChildren();
                DataNodeBase[] measures = visits[0].GetChildren();

                DataNodeBase device = measures[0].GetChild((ushort)indexDevice);
                device.Load();
                devices.Add((DataValueInfoDevice)device.Value);

                return true;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - SelectDevicesAddByIndex");

                return false;
            }
        }

        /// <summary>
        /// Returns the selection size as a double; devices is created at startup and reassigned
        /// only to new lists in the shown code.
        /// </summary>
        public static double DeviceGetCount()
        {
            if (devices == null)
                return 0;
            else return devices.Count;
        }

        /// <summary>
        /// A negative argument, including the default -1, means the active deviceIndex, which is
        /// used as stored; a non-negative argument is shifted by indexFromOne. Example: with
        /// indexFromOne, an argument of 0 becomes -1, passes the upper-bound check, and the list
        /// indexer throws, giving valid = false.
        /// </summary>
        public static InfoDevice DeviceGetInfo(int index = -1)
        {
            try
            {
                if (index < 0)
                    index = deviceIndex;
                else if (indexFromOne)
                    index -= 1;

                if ((devices == null) || (index >= devices.Count))
                    throw new InvalidOperationException();

                // The name here comes from the device value's Name, whereas DevicePreGetInfo reads
                // the Basic/Name info item.
                InfoDevice info = new InfoDevice()
                {
                    name = devices[index].Name,
                    valid = true,
                };

                if (devices[index].DateTimeXMLSpecified)
                    info.time = devices[index].DateTime;

                try
                {
                    info.note = (devices[index]).
                        InfoGroups.
                        GetGroupAndItem<DataValuePrimitiveString>(
                                                ConstantItems.Device.InfoGroups.Basic,
                                                ConstantItems.Device.InfoGroups.BasicItems.Note).
                        Value;
                }
                catch
                {
                    info.note = string.Empty;
                }

                try
                {
                    // SubTaskType is read from the TaskType info group; a missing group or item
                    // leaves an empty string instead of failing the whole call.
                    info.SubTaskType =
                        (devices[index]).
                        InfoGroups.
                        GetGroupAndItem<DataValuePrimitiveString>(
                                                ConstantItems.Device.InfoGroups.Names.TaskType,
                                                ConstantItems.Device.InfoGroups.TaskTypeDataNames.SubTaskType).
                        Value;
                }
                catch
                {
                    info.SubTaskType = string.Empty;
                }

                return info;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDeviceInfo");

                return new InfoDevice() { valid = false };
            }
        }

        /// <summary>
        /// Changes deviceIndex only when the shifted index lies inside the selection; a false
        /// result leaves the previous active device.
        /// </summary>
        public static bool DeviceSetActive(int index)
        {
            if (indexFromOne)
                index -= 1;

            if (devices == null || devices.Count == 0 || index < 0 || index >= devices.Count)
                return false;
            else
            {
                deviceIndex = index;
                return true;
            }
        }

        public static void DeviceToFirst()
        {
            deviceIndex = 0;
        }

        /// <summary>
        /// Pre-increments, then tests the new value. With 3 devices, starting at 0 gives true (1),
        /// true (2), then false with deviceIndex left at 3, after which the Set calls fail until
        /// DeviceToFirst.
        /// </summary>
        public static bool DeviceToNext()
        {
            if ((++deviceIndex) < devices.Count)
                return true;
            else return false;
        }

        #endregion

        #region Set

        /// <summary>
        /// Counts the active device's sets through ItemsAllBase; returns -1 if deviceIndex is
        /// outside the selection.
        /// </summary>
        public static double SetGetCount()
        {
            try
            {
                return devices[deviceIndex].ItemsAllBase.Length;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetSetCount");

                return -1;
            }
        }

        /// <summary>
        /// Lists the names of the active device's sets; each child is cast to DataValueInfoSet, and
        /// any failure returns null rather than a partial array.
        /// </summary>
        public static string[] SetGetNames()
        {
            try
            {
                List<string> names = new List<string>();

                foreach (DataValueInfoSet node in devices[deviceIndex].Items.All) // no need to load childrens
                    names.Add(node.Name);

                return names.ToArray();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetSetNames");

                return null;
            }
        }

        /// <summary>
        /// Returns the name of one set by position in the active device after the indexFromOne
        /// shift, or null if that fails.
        /// </summary>
        public static string SetGetName(int indexSet)
        {
            if (indexFromOne)
                indexSet -= 1;

            try
            {
                return devices[deviceIndex].Items[indexSet].Name;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetSetName");

                return null;
            }
        }

        #endregion

        #region List

        /// <summary>
        /// The set identifier is a double position or a name; if SetGetInternal fails it returns
        /// null, the member access then throws, and the result is -1.
        /// </summary>
        public static double ListGetCount(object identSet)
        {
            try
            {
                return SetGetInternal(identSet).ItemsAllBase.Length;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetListCount");

                return -1;
            }
        }

        /// <summary>
        /// Lists the list names inside the resolved set; each child is cast to DataValueInfoList,
        /// and null is returned on any failure.
        /// </summary>
        public static string[] ListGetNames(object identSet)
        {
            try
            {
                DataValueInfoSet set = SetGetInternal(identSet);

                List<string> names = new List<string>();

                foreach (DataValueInfoList node in set.Items.All) // no need to load childrens
                    names.Add(node.Name);

                return names.ToArray();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetListNames");

                return null;
            }
        }

        /// <summary>
        /// The shift for indexList happens inside the try, and an out-of-range position or an
        /// unresolved set returns null.
        /// </summary>
        public static string ListGetName(object identSet, int indexList)
        {
            try
            {
                if (indexFromOne)
                    indexList -= 1;

                return SetGetInternal(identSet).Items[indexList].Name;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetListName");

                return null;
            }
        }

        #endregion

        #region Items

        /// <summary>
        /// Resolves set, then list, and counts the list's children. A bad identifier can trigger
        /// several MessageBoxes when ShowExceptions is on, one from each failing helper and one
        /// from this method.
        /// </summary>
        public static double ItemGetCount(object identSet, object identList)
        {
            try
            {
                return ListGetInternal(SetGetInternal(identSet), identList).ItemsAllBase.Length;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetItemsCount");

                return -1;
            }
        }

        /// <summary>
        /// Names the children of the resolved list in ItemsAllBase order, whatever their type.
        /// </summary>
        public static string[] ItemGetNames(object identSet, object identList)
        {
            try
            {
                DataValueInfoList list = ListGetInternal(SetGetInternal(identSet), identList);

                List<string> names = new List<string>();

                foreach (var child in list.ItemsAllBase)
                    names.Add(child.Name);

                return names.ToArray();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetItemsNames");

                return null;
            }
        }

        /// <summary>
        /// Casts the resolved list to DataValueInfoItems before indexing; a list that is not that
        /// type fails the cast and returns null.
        /// </summary>
        public static string ItemGetName(object identSet, object identList, int indexItems)
        {
            try
            {
                if (indexFromOne)
                    indexItems -= 1;

                return ((DataValueInfoItems)ListGetInternal(SetGetInternal(identSet), identList)).Items[indexItems].Name;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetItemsName");

                return null;
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Passes null as identItems, so the count is taken directly from the list.
        /// </summary>
        public static double DataGetCount(object identSet, object identList)
        {
            return DataGetCount(identSet, identList, null);
        }

        /// <summary>
        /// Counts the list's children when identItems is not valid, i.e. null, blank, a negative
        /// double or a non-double, non-string value; otherwise it counts the children of the named
        /// or indexed items node. Example: identItems -1d counts the list itself.
        /// </summary>
        public static double DataGetCount(object identSet, object identList, object identItems = null)
        {
            try
            {
                var list = ListGetInternal(SetGetInternal(identSet), identList);

                if (!IsIdentValid(identItems))
                    return list.ItemsAllBase.Length;
                else return ItemGetInternal(list, identItems).ItemsAllBase.Length;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataCount");

                return -1;
            }
        }

        /// <summary>
        /// Forwards with no items level, so the names are read directly from the list's children.
        /// </summary>
        public static string[] DataGetNames(object identSet, object identList)
        {
            return GetDataNames(identSet, identList, null);
        }

        /// <summary>
        /// Uses the same items-level rule as DataGetCount, so identItems 0d names the first items
        /// node's children, or the second node's children after the shift when indexFromOne is set.
        /// </summary>
        public static string[] GetDataNames(object identSet, object identList, object identItems = null)
        {
            try
            {
                var list = ListGetInternal(SetGetInternal(identSet), identList);

                List<string> names = new List<string>();
                if (!IsIdentValid(identItems))
                {

                    foreach (var child in list.ItemsAllBase)
                        names.Add(child.Name);
                }
                else
                {
                    foreach (var child in ItemGetInternal(list, identItems).ItemsAllBase)
                        names.Add(child.Name);
                }

                return names.ToArray();
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataNames");

                return null;
            }
        }

        /// <summary>
        /// Forwards with identItems null, so the list itself is cast to DataValueInfoItems and
        /// indexed directly.
        /// </summary>
        public static string DataGetName(object identSet, object identList, int indexData = -1)
        {
            return DataGetName(identSet, identList, null, indexData);
        }

        /// <summary>
        /// indexData is shifted before either branch; an index outside the chosen node's children,
        /// or a list that is not DataValueInfoItems, returns null.
        /// </summary>
        public static string DataGetName(object identSet, object identList, object identItems, int indexData = -1)
        {
            try
            {
                if (indexFromOne)
                    indexData -= 1;

                var list = ListGetInternal(SetGetInternal(identSet), identList);

                if (!IsIdentValid(identItems))
                {
                    return ((DataValueInfoItems)list).Items[indexData].Name;
                }
                else return ItemGetInternal(list, identItems).Items[indexData].Name;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataName");

                return null;
            }
        }

        public static InfoData DataGetInfo(object identSet, object identList, object identData)
        {
            return DataGetInfo(identSet, identList, null, identData);
        }

        /// <summary>
        /// A null lookup result is turned into an exception so that it reaches the same valid =
        /// false path as other failures.
        /// </summary>
        public static InfoData DataGetInfo(object identSet, object identList, object identItems, object identData)
        {
            try
            {
                DataValueExtBase valueData = DataGetInternal(identSet, identList, identItems, identData);

                if (valueData == null)
                    throw new InvalidOperationException();

                return new InfoData()
                {
                    name = valueData.Name,
                    time = valueData.DateTime,
                    valid = true,
                };
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataInfo");

                return new InfoData() { valid = false };
            }
        }

        public static object DataGetValue(object identSet, object identList, object identData)
        {
            return DataGetValue(identSet, identList, null, identData);
        }

        /// <summary>
        /// Returns whatever ConvertToMatlab makes of the value, or null; a null result does not
        /// tell a missing value apart from a failed conversion.
        /// </summary>
        public static object DataGetValue(object identSet, object identList, object identItems, object identData)
        {
            try
            {
                DataValueExtBase valueData = DataGetInternal(identSet, identList, identItems, identData);

                object val = null;
                if (valueData != null)
                    val = ConvertToMatlab(valueData);

                return val;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataValue");

                return null;
            }
        }

        #endregion

        #region Tools

        /// <summary>
        /// Only a boxed double counts as a position, so a boxed int such as 2 is looked up by the
        /// name "2" through ToString.
        /// </summary>
        static bool IsIdentIndex(object ident)
        {
            return (ident is double);
        }

        /// <summary>
        /// True for a non-blank string or a double that is zero or more; the Data methods use it
        /// only to decide whether the optional items level is present.
        /// </summary>
        static bool IsIdentValid(object ident)
        {
            return (ident != null) &&
                    (
                        ((ident is string) && (!string.IsNullOrWhiteSpace((string)ident))) ||
                        ((ident is double) && (((double)ident) >= 0))
                    );
        }

        /// <summary>
        /// A double is truncated by the int cast, e.g. 1.7 becomes 1, and then 0 with indexFromOne;
        /// any other value is used as a name via ToString. A null identifier throws in ToString and
        /// returns null, and negative doubles are passed to the indexer unchecked.
        /// </summary>
        static DataValueInfoSet SetGetInternal(object ident)
        {
            try
            {
                if (IsIdentIndex(ident))
                {
                    int indexSet = (int)(double)ident;
                    if (indexFromOne)
                        indexSet--;

                    return devices[deviceIndex].Items[indexSet];
                }
                else return devices[deviceIndex].Items[ident.ToString()];
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetSetInternal");

                return null;
            }
        }

        /// <summary>
        /// A null set from SetGetInternal makes the member access throw, so the failure surfaces
        /// here as another null.
        /// </summary>
        static DataValueInfoList ListGetInternal(DataValueInfoSet set, object ident)
        {
            try
            {
                if (IsIdentIndex(ident))
                {
                    int indexList = (int)(double)ident;
                    if (indexFromOne)
                        indexList--;

                    return set.Items[indexList];
                }
                else
                    return set.Items[ident.ToString()];
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetListInternal");

                return null;
            }
        }

        /// <summary>
        /// Resolves the optional items level inside a list by the same position-or-name rule; a
        /// child that is not DataValueInfoItems fails the cast and returns null.
        /// </summary>
        static DataValueInfoItems ItemGetInternal(DataValueInfoList list, object identItems)
        {
            try
            {
                if (IsIdentIndex(identItems))
                {
                    int indexItems = (int)(double)identItems;
                    if (indexFromOne)
                        indexItems--;

                    return (DataValueInfoItems)list.Items[indexItems];
                }
                else
                {
                    return (DataValueInfoItems)list.Items[identItems.ToString()];
                }
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetItemsInternal");

                return null;
            }
        }

        /// <summary>
        /// Resolves the data value either directly inside the list, when identItems is not valid,
        /// or inside the items node, using the same position-or-name rule at the last step. Any
        /// failure along the chain returns null.
        /// </summary>
        static DataValueExtBase DataGetInternal(object identSet, object identList, object identItems, object identData)
        {
            try
            {
                DataValueInfoList list = ListGetInternal(SetGetInternal(identSet), identList);

                DataValueExtBase data = null;
                if (!IsIdentValid(identItems))
                {
                    if (IsIdentIndex(identData))
                    {
                        int indexData = (int)(double)identData;
                        if (indexFromOne)
                            indexData--;

                        data = list.Items[indexData];
                    }
                    else
                        data = list.Items[identData.ToString()];
                }
                else
                {
                    // If ItemGetInternal returns null, the next member access throws and the whole
                    // lookup returns null.
                    var items = ItemGetInternal(list, identItems);

                    if (IsIdentIndex(identData))
                    {
                        int indexData = (int)(double)identData;
                        if (indexFromOne)
                            indexData--;

                        data = items.Items[indexData];
                    }
                    else
                        data = items.Items[identData.ToString()];
                }

                return data;
            }
            catch (Exception ex)
            {
                if (ShowExceptions)
                    MessageBox.Show(ex.ToString(), "Matlab - GetDataInternal");

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Runs a fixed sequence against the first patient: pre-queries, a name-and-note selection,
        /// info for each selected device, activation of the first device, and two named reads from
        /// set 0 and list 0. With one-based indexing on, each 0 argument becomes -1.
        /// </summary>
        public static void Test()
        {
            PatientPreGetCount();
            PatientPreGetInfo(0);

            PatientSetActive(0);

            var cc = DevicePreGetCount();

            DevicePreGetInfo(0);

            // The returned double is -1 on failure, and the loop below then runs zero times.
            var f = DeviceSelectByNameAndNote("Bota", "bbbbb");

            for (int i = 0; i < (int)f; i++)
                DeviceGetInfo(i);

            DeviceSetActive(0);

            // DataGetValue returns object, so the cast throws InvalidCastException here for any
            // non-null value that is not double[,]; a null value casts to null, and Test has no
            // catch.
            var d = (double[,])DataGetValue(0d, 0d, "AccelGyroMag");
            var e = (double[,])DataGetValue(0d, 0d, "Pressure");
        }
    }
}
