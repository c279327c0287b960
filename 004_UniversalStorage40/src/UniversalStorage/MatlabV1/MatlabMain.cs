/*
 * Exposes a patient → device → set → list → items → data tree held by a StorageMain through static
 * calls that return only doubles, strings, string arrays, plain structs or a converted data
 * object. Start must run first, because every other call reads the Storage field. A patient is
 * then chosen into nodePatient, and devices are taken from that patient's first child's first
 * child into the devices list. deviceIndex marks the active device, and set, list, items and data
 * are addressed through it by idents that are either a boxed double (an index) or anything else (a
 * name via ToString). Failures are caught and returned as -1, null, false or valid = false, with
 * an optional message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;

using UniversalDataV3;
using UniversalDataV3.Constants;
using UniversalDataV3.InfGroups;
using UniversalDataV3.Node;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.Values;

using UniversalStorageV3.Main;

namespace UniversalStorage
{
    namespace MatlabV1
    {
        public partial class MatlabMain
        {
            /// <summary>
            /// When true, every catch block that takes the exception shows its text in a message
            /// box captioned with the method name; otherwise failures surface only through the
            /// return value, and the auto-property starts as false.
            /// </summary>
            public static bool ShowExceptions { get; set; }

            #region main

            /// <summary>
            /// Must be called before any other member, since all of them dereference Storage, which
            /// stays null until here; the setup folder "SetupUniversalStorage" is resolved next to
            /// the executing assembly, and the profile name is assigned only after Open has run.
            /// </summary>
            public static void Start(string profileName)
            {
                Storage = new StorageMain();
                Storage.MinLevel = UniversalDataV3.Node.DataNodeBase.EnumType.DATA;
                Storage.TotalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString()), "SetupUniversalStorage");
                Storage.Open();

                Storage.ProfileName = profileName;
            }

            /// <summary>
            /// Not guarded, so calling this before Start throws a NullReferenceException straight
            /// to the caller.
            /// </summary>
            public static void Configure()
            {
                Storage.Configure();
            }

            /// <summary>
            /// Any nonzero value, negative included, turns on 1-based indices, and 0 or no argument
            /// restores 0-based. Only GetDeviceInfo with a non-negative index, SetDeviceActive,
            /// GetSetName, GetListName, GetItemsName, GetDataName and double idents honour the
            /// flag. The patient and pre-selection methods and SelectDevicesAddByIndex always take
            /// 0-based indices.
            /// </summary>
            public static bool SetIndexFrom(int param = 0)
            {
                if (param == 0)
                    indexFromOne = false;
                else
                    indexFromOne = true;

                return indexFromOne;
            }

            #endregion main

            #region pred vysberom

            /// <summary>
            /// Counts the root's children, which the rest of the class treats as patients; a call
            /// before Start ends in the catch and returns -1.
            /// </summary>
            public static double GetPrePatientCount()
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
            /// The index is always 0-based. An out-of-range index or a node whose value is not a
            /// DataValueInfoPatient throws inside the try, so the result comes back with valid =
            /// false.
            /// </summary>
            public static PatientInfo GetPrePatientInfo(int indexPatient)
            {
                try
                {
                    DataNodeBase nodePatient = Storage.DataNodeRoot.GetChildren()[indexPatient];

                    // The array indexer already throws for a bad index, so this check only covers
                    // a null entry inside the array.
                    if (nodePatient == null)
                        throw new InvalidOperationException();

                    DataValueInfoPatient valPatient = (DataValueInfoPatient)nodePatient.Value;
                    InfoGroup gr = valPatient.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);

                    PatientInfo info = new PatientInfo() { valid = true };
                    info.nameFirst = Opravy.GetNameFirst(gr);
                    info.nameLast = Opravy.GetNameLast(gr);

                    return info;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetPrePatientInfo");

                    return new PatientInfo() { valid = false };
                }
            }

            /// <summary>
            /// Stores the chosen patient for GetPreDeviceCount, GetPreDeviceInfo and the
            /// SelectDevices* methods that walk its tree. The index is 0-based.
            /// </summary>
            public static bool SetPatientActive(int indexPatient)
            {
                try
                {
                    nodePatient = Storage.DataNodeRoot.GetChildren()[indexPatient];

                    if (nodePatient != null)
                        return true;
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - SetPatientActive");

                    // Clears the selection on failure, so later device calls return -1 or false
                    // instead of working on a previous patient.
                    nodePatient = null;
                    return false;
                }
            }

            /// <summary>
            /// A blank or whitespace argument acts as a wildcard, so passing both blank picks the
            /// first patient. Names are compared with ==, which is exact and case-sensitive. The
            /// first match wins. With no match, or when any node throws (for example on the cast),
            /// nodePatient keeps its previous value.
            /// </summary>
            public static bool SetPatientActive(string nameFirst, string nameLast)
            {
                try
                {
                    DataNodeBase[] nodesPatient = Storage.DataNodeRoot.GetChildren();

                    foreach (DataNodeBase node in nodesPatient)
                    {
                        DataValueInfoPatient valPatient = (DataValueInfoPatient)node.Value;
                        InfoGroup gr = valPatient.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);

                        string nameF = Opravy.GetNameFirst(gr);
                        string nameL = Opravy.GetNameLast(gr);

                        if ((string.IsNullOrWhiteSpace(nameFirst) || nameFirst == nameF) && (string.IsNullOrWhiteSpace(nameLast) || nameLast == nameL))
                        {
                            nodePatient = node;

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

            /// <summary>
            /// Walks patient → first child → first child and counts that node's children. It
            /// returns -1 when no patient is active or when either first child is missing, because
            /// the resulting IndexOutOfRangeException is caught.
            /// </summary>
            public static double GetPreDeviceCount(string nameDevice = null)
            {
                try
                {
                    if (nodePatient == null)
                        return -1;

                    DataNodeBase[] nodesFirstOffice = nodePatient.GetChildren();

                    DataNodeBase[] nodesGroupDevice = nodesFirstOffice[0].GetChildren();

                    return nodesGroupDevice[0].ChildrenCount();
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetPreDeviceCount");

                    return -1;
                }
            }

            /// <summary>
            /// Reads the device node along the same first-child path with a 0-based index, without
            /// calling Load. The name and note lookups each have their own try, so a device missing
            /// either item still comes back valid with an empty string there.
            /// </summary>
            public static DeviceInfo GetPreDeviceInfo(int indexDevice)
            {
                try
                {
                    if (nodePatient == null)
                        throw new InvalidOperationException();

                    DataNodeBase[] nodesFirstOffice = nodePatient.GetChildren();
                    DataNodeBase[] nodesGroupDevice = nodesFirstOffice[0].GetChildren();
                    DataNodeBase[] nodesDevice = nodesGroupDevice[0].GetChildren();

                    DataValueInfoDevice valDevice = (DataValueInfoDevice)nodesDevice[indexDevice].Value;
                    if (valDevice == null)
                        throw new InvalidOperationException();

                    DeviceInfo info = new DeviceInfo() { valid = true };
                    try
                    {
                        // The name is taken from the Basic group's Name item through ToString,
                        // whereas the note below reads the item's Value property.
                        info.name = valDevice.InfoGroups.GetGroupAndItem<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.Names.Basic, ConstantItems.Device.InfoGroups.BasicItems.Name).ToString();
                    }
                    catch
                    {
                        info.name = string.Empty;
                    }
                    // When the value's DateTimeXMLSpecified is false, time keeps
                    // default(DateTime).
                    if (nodesDevice[indexDevice].Value.DateTimeXMLSpecified)
                        info.time = valDevice.DateTime;

                    try
                    {
                        info.note = valDevice.InfoGroups.GetGroupAndItem<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.Names.Basic, ConstantItems.Device.InfoGroups.BasicItems.Note).Value;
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

                    return new DeviceInfo() { valid = false };
                }
            }

            #endregion pred vyberom

            #region vyber zariadeni

            /// <summary>
            /// Does not depend on nodePatient and has no try, so exceptions from the storage dialog
            /// reach the caller. The list is cleared before SelectData runs, so a throw leaves it
            /// empty. deviceIndex is not reset here; call ToFirst or SetDeviceActive after any
            /// selection.
            /// </summary>
            public static double SelectDevicesByUser(string deviceName = null)
            {
                if (!string.IsNullOrWhiteSpace(deviceName))
                    Storage.DeviceName = deviceName;

                devices.Clear();
              
                devices.AddRange(Storage.SelectData("Vyber Dat", true));

                return devices.Count;
            }

            /// <summary>
            /// A null name takes every device under the patient's first-child path, while an empty
            /// string only matches devices whose Name is exactly empty. Each taken node is loaded
            /// before its value is kept. The field is replaced only after the loop finishes, so a
            /// failure returns -1 and leaves the previous selection in place.
            /// </summary>
            public static double SelectDevicesByName(string nameDevice = null)
            {
                try
                {
                    if (nodePatient == null)
                        return -1;

                    DataNodeBase[] nodesFirstOffice = nodePatient.GetChildren();
                    DataNodeBase[] nodesGroupDevice = nodesFirstOffice[0].GetChildren();

                    List<DataValueInfoDevice> valDevices = new List<DataValueInfoDevice>();

                    foreach (DataNodeBase nodeDevice in nodesGroupDevice[0].GetChildren())
                    {
                        if (nameDevice != null)
                            if (nodeDevice.Value.Name != nameDevice)
                                continue;

                        nodeDevice.Load();
                        valDevices.Add((DataValueInfoDevice)nodeDevice.Value);
                    }

                    devices = valDevices;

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
            /// Filters by node name as SelectDevicesByName does, then by the Basic group's Note
            /// item. For example, noteIn "x" keeps a device whose note is "x" and skips one with no
            /// note or whose lookup throws. With noteIn null the note is not required, and lookup
            /// failures are ignored.
            /// </summary>
            public static double SelectDevicesByNameAndNote(string nameDeviceIn = null, string noteIn = null)
            {
                try
                {
                    if (nodePatient == null)
                        return -1;

                    DataNodeBase[] nodesFirstOffice = nodePatient.GetChildren();
                    DataNodeBase[] nodesGroupDevice = nodesFirstOffice[0].GetChildren();

                    List<DataValueInfoDevice> valDevices = new List<DataValueInfoDevice>();

                    foreach (DataNodeBase nodeDevice in nodesGroupDevice[0].GetChildren())
                    {
                        if (nameDeviceIn != null)
                            if (nodeDevice.Value.Name != nameDeviceIn)
                                continue;

                        try
                        {
                            DataValueInfoDevice valDevice = (DataValueInfoDevice)nodeDevice.Value;
                            DataValuePrimitiveString val = valDevice.InfoGroups.GetGroupAndItem<DataValuePrimitiveString>(ConstantItems.Device.InfoGroups.Names.Basic, ConstantItems.Device.InfoGroups.BasicItems.Note);

                            if (noteIn != null)
                            {
                                if (val == null || val.Value != noteIn)
                                    continue;
                            }
                        }
                        catch
                        {
                            if (noteIn != null)
                                continue;
                        }

                        nodeDevice.Load();
                        valDevices.Add((DataValueInfoDevice)nodeDevice.Value);
                    }

                    devices = valDevices;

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
            /// Leaves deviceIndex unchanged, so it needs resetting once devices are added again.
            /// </summary>
            public static void SelectDevicesClear()
            {
                devices.Clear();
            }

            /// <summary>
            /// Appends to the current selection instead of replacing it, so the same device can be
            /// added twice; combine with SelectDevicesClear to build a list. The index is always
            /// 0-based. Convert.ToUInt16 throws OverflowException for a negative value or one above
            /// 65535, which returns false.
            /// </summary>
            public static bool SelectDevicesAddByIndex(int indexDevice)
            {
                try
                {
                    if (nodePatient == null)
                        return false;

                    DataNodeBase[] nodesFirstOffice = nodePatient.GetChildren();
                    DataNodeBase[] nodesGroupDevice = nodesFirstOffice[0].GetChildren();

                    DataNodeBase nodeDevice = nodesGroupDevice[0].GetChild(Convert.ToUInt16(indexDevice));

                    nodeDevice.Load();
                    devices.Add((DataValueInfoDevice)nodeDevice.Value);
                    return true;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - SelectDevicesAddByIndex");

                    return false;
                }
            }

            #endregion vyber zariadeni

            #region zariadenie

            public static double GetDevicesCount()
            {
                if (devices == null)
                    return 0;
                return devices.Count;
            }

            /// <summary>
            /// A negative index, -1 by default, means the active device. deviceIndex is already
            /// 0-based, so it is not shifted. A non-negative index is shifted when indexFromOne is
            /// on: 1 becomes 0, while 0 becomes -1, fails in the indexer and returns valid = false.
            /// The name here is the value's Name, not the Basic group's Name item.
            /// </summary>
            public static DeviceInfo GetDeviceInfo(int index = -1)
            {
                try
                {
                    if (index < 0)
                        index = deviceIndex;
                    else if (indexFromOne)
                        index--;

                    if (devices == null || index >= devices.Count)
                        throw new InvalidOperationException();

                    DeviceInfo info = new DeviceInfo() { name = devices[index].Name, valid = true };

                    if (devices[index].DateTimeXMLSpecified)
                        info.time = devices[index].DateTime;

                    try
                    {
                        info.note = devices[index].InfoGroups.GetGroupAndItem<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.Basic, ConstantItems.Patient.InfoGroups.BasicItems.Note).Value;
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
                        MessageBox.Show(ex.ToString(), "Matlab - GetDeviceInfo");

                    return new DeviceInfo() { valid = false };
                }
            }

            /// <summary>
            /// Example with indexFromOne on and three devices: 3 becomes 2, is accepted and stored;
            /// 0 becomes -1 and is rejected. deviceIndex is always stored 0-based.
            /// </summary>
            public static bool SetDeviceActive(int index)
            {
                if (indexFromOne)
                    index--;

                if (devices == null || devices.Count == 0 || index < 0 || index >= devices.Count)
                    return false;

                deviceIndex = index;

                return true;
            }

            public static void ToFirst()
            {
                deviceIndex = 0;
            }

            /// <summary>
            /// Increments before comparing, so after the last device it returns false with
            /// deviceIndex equal to Count. Set, list and data calls then fail until ToFirst or
            /// SetDeviceActive runs. Typical loop: ToFirst, then do … while (ToNext()).
            /// </summary>
            public static bool ToNext()
            {
                if (++deviceIndex < devices.Count)
                    return true;
                else
                    return false;
            }

            #endregion zariadenie

            #region sety

            /// <summary>
            /// Returns -1 when no device is selected or deviceIndex has run past the end, because
            /// the indexer throws.
            /// </summary>
            public static double GetSetCount()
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
            /// Names are gathered from Items.All in that enumeration's order, and the method
            /// returns null on failure.
            /// </summary>
            public static string[] GetSetNames()
            {
                try
                {
                    List<string> sets = new List<string>();
                    foreach (var set in devices[deviceIndex].Items.All)
                        sets.Add(set.Name);

                    return sets.ToArray();
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetSetNames");

                    return null;
                }
            }

            /// <summary>
            /// The shift for 1-based indices happens before the try and changes only the local
            /// copy.
            /// </summary>
            public static string GetSetName(int indexSet)
            {
                if (indexFromOne)
                    indexSet--;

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

            #endregion sety

            #region listy

            /// <summary>
            /// identSet is an index when it is a boxed double, otherwise a name. A failed lookup
            /// makes GetSetInternal return null, so the member access here throws again. With
            /// ShowExceptions on, the user then sees two message boxes before -1 is returned.
            /// </summary>
            public static double GetListCount(object identSet)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    return set.ItemsAllBase.Length;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetListCount");

                    return -1;
                }
            }

            public static string[] GetListNames(object identSet)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    List<string> lists = new List<string>();

                    foreach (var list in set.Items.All)
                        lists.Add(list.Name);

                    return lists.ToArray();
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetListNames");

                    return null;
                }
            }

            /// <summary>
            /// indexList is shifted here for 1-based use. A double identSet is shifted separately
            /// inside GetSetInternal.
            /// </summary>
            public static string GetListName(object identSet, int indexList)
            {
                try
                {
                    if (indexFromOne)
                        indexList--;

                    DataValueInfoSet set = GetSetInternal(identSet);
                    return set.Items[indexList].Name;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetListName");

                    return null;
                }
            }

            #endregion listy

            #region itemy

            /// <summary>
            /// Same two-step resolution as GetListCount, one level deeper, returning -1 if either
            /// step yields null.
            /// </summary>
            public static double GetItemsCount(object identSet, object identList)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);
                    return list.ItemsAllBase.Length;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetItemsCount");

                    return -1;
                }
            }

            /// <summary>
            /// Unlike the set and list name methods, this reads ItemsAllBase rather than Items.All.
            /// </summary>
            public static string[] GetItemsNames(object identSet, object identList)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);
                    List<string> items = new List<string>();

                    foreach (var item in list.ItemsAllBase)
                        items.Add(item.Name);

                    return items.ToArray();
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetItemsNames");

                    return null;
                }
            }

            public static string GetItemsName(object identSet, object identList, int indexItems)
            {
                try
                {
                    if (indexFromOne)
                        indexItems--;

                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);
                    return list.Items[indexItems].Name;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetItemsName");

                    return null;
                }
            }

            #endregion itemy

            #region vypocet

            /// <summary>
            /// With exactly two arguments, C# picks this overload over the one with an optional
            /// parameter, and it forwards identItems as null to count the list's own entries.
            /// </summary>
            public static double GetDataCount(object identSet, object identList)
            {
                return GetDataCount(identSet, identList, null);
            }

            /// <summary>
            /// When identItems is not valid (null, blank string, negative double or another type),
            /// the list's direct entries are counted. Otherwise the named or indexed items group is
            /// counted. For example, (0d, 0d, -1d) counts the first list's entries.
            /// </summary>
            public static double GetDataCount(object identSet, object identList, object identItems = null)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);

                    if (!IsIdentValid(identItems))
                        return list.ItemsAllBase.Length;

                    DataValueInfoItems items = GetItemsInternal(list, identItems);
                    return items.ItemsAllBase.Length;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataCount");

                    return -1;
                }
            }

            public static string[] GetDataNames(object identSet, object identList)
            {
                return GetDataNames(identSet, identList, null);
            }

            /// <summary>
            /// Follows the same items-or-list branch as GetDataCount, returning names in
            /// ItemsAllBase order or null on failure.
            /// </summary>
            public static string[] GetDataNames(object identSet, object identList, object identItems = null)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);

                    List<string> data = new List<string>();

                    if (!IsIdentValid(identItems))
                    {
                        foreach (var d in list.ItemsAllBase)
                            data.Add(d.Name);
                    }
                    else
                    {
                        DataValueInfoItems items = GetItemsInternal(list, identItems);
                        foreach (var d in items.ItemsAllBase)
                            data.Add(d.Name);
                    }

                    return data.ToArray();
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataNames");

                    return null;
                }
            }

            public static string GetDataName(object identSet, object identList, int indexData = -1)
            {
                return GetDataName(identSet, identList, null, indexData);
            }

            /// <summary>
            /// indexData is shifted before either branch, so it is adjusted the same way for the
            /// list and the items group.
            /// </summary>
            public static string GetDataName(object identSet, object identList, object identItems, int indexData = -1)
            {
                try
                {
                    if (indexFromOne)
                        indexData--;

                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);

                    if (!IsIdentValid(identItems))
                        return list.Items[indexData].Name;

                    DataValueInfoItems items = GetItemsInternal(list, identItems);
                    return items.Items[indexData].Name;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataName");

                    return null;
                }
            }

            public static DataInfo GetDataInfo(object identSet, object identList, object identData)
            {
                return GetDataInfo(identSet, identList, null, identData);
            }

            /// <summary>
            /// Name and time are copied from the resolved data value without checking
            /// DateTimeXMLSpecified, unlike the device info methods. A null lookup becomes valid =
            /// false.
            /// </summary>
            public static DataInfo GetDataInfo(object identSet, object identList, object identItems, object identData)
            {
                try
                {
                    DataValueExtBase valData = GetDataInternal(identSet, identList, identItems, identData);
                    if (valData == null)
                        throw new InvalidOperationException();

                    DataInfo info = new DataInfo() { name = valData.Name, time = valData.DateTime, valid = true };

                    return info;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataInfo");

                    return new DataInfo() { valid = false };
                }
            }

            public static object GetDataValue(object identSet, object identList, object identData)
            {      
                return GetDataValue(identSet, identList, null, identData);
            }

            /// <summary>
            /// Resolves the value through GetDataInternal and converts it with ConvertToMatlab. It
            /// returns null both when nothing is found and on failure, so callers cannot tell the
            /// two apart.
            /// </summary>
            public static object GetDataValue(object identSet, object identList, object identItems, object identData)
            {
                try
                {
                    DataValueExtBase valData = GetDataInternal(identSet, identList, identItems, identData);
                    object val = null;

                    if (valData != null)                               
                        val = ConvertToMatlab(valData);

                    return val;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataValue");

                    return null;
                }
            }

            #endregion vypocet

            #region interne

            /// <summary>
            /// Only a boxed double counts as an index. A boxed int, such as 2, falls through to the
            /// name path and is looked up as "2".
            /// </summary>
            private static bool IsIdentIndex(object ident)
            {
                return ident is double;
            }

            /// <summary>
            /// Used only for identItems, to decide whether that level is skipped. Set, list and
            /// data idents are never validated and go straight to the indexers.
            /// </summary>
            private static bool IsIdentValid(object ident)
            {
                if (ident == null)
                    return false;

                if (ident is string && string.IsNullOrWhiteSpace((string)ident))
                    return false;

                if (ident is double && ((double)ident < 0))
                    return false;

                return ident is string || ident is double;
            }

            /// <summary>
            /// A double is truncated toward zero by the int cast, then shifted when 1-based: 1.9
            /// becomes 1, then 0. A null ident throws on ToString. Every failure returns null
            /// instead of throwing.
            /// </summary>
            private static DataValueInfoSet GetSetInternal(object ident)
            {
                try
                {
                    if (IsIdentIndex(ident))
                    {
                        var val = (double)ident;
                        int index = (int)val;
                        if (indexFromOne)
                            index--;

                        return devices[deviceIndex].Items[index];
                    }
                    else
                    {
                        return devices[deviceIndex].Items[ident.ToString()];
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetSetInternal");

                    return null;
                }
            }

            /// <summary>
            /// A null set, for example from a failed GetSetInternal, throws inside the try, and the
            /// method returns null.
            /// </summary>
            private static DataValueInfoList GetListInternal(DataValueInfoSet set, object ident)
            {
                try
                {
                    if (IsIdentIndex(ident))
                    {
                        var val = (double)ident;
                        int index = (int)val;
                        if (indexFromOne)
                            index--;

                        return set.Items[index];
                    }
                    else
                    {
                        return set.Items[ident.ToString()];
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetListInternal");

                    return null;
                }
            }

            /// <summary>
            /// The entry found is cast to DataValueInfoItems, so an entry of another type ends in
            /// an InvalidCastException and a null result.
            /// </summary>
            private static DataValueInfoItems GetItemsInternal(DataValueInfoList list, object identItems)
            {
                try
                {
                    if (IsIdentIndex(identItems))
                    {
                        var val = (double)identItems;
                        int index = (int)val;
                        if (indexFromOne)
                            index--;

                        return (DataValueInfoItems)list.Items[index];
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
            /// When identItems is not valid, the data is looked up directly in the list; otherwise
            /// it is looked up inside the items group. In both paths a double identData is an index
            /// and anything else a name. A null identData or any failed step makes the method
            /// return null.
            /// </summary>
            private static DataValueExtBase GetDataInternal(object identSet, object identList, object identItems, object identData)
            {
                try
                {
                    DataValueInfoSet set = GetSetInternal(identSet);
                    DataValueInfoList list = GetListInternal(set, identList);
                    DataValueExtBase valData = null;

                    if (!IsIdentValid(identItems))
                    {
                        if (IsIdentIndex(identData))
                        {
                            var val = (double)identData;
                            int index = (int)val;
                            if (indexFromOne)
                                index--;

                            valData = list.Items[index];
                        }
                        else
                        { 
                            valData = list.Items[identData.ToString()];
                        }
                    }
                    else
                    {
                        DataValueInfoItems items = GetItemsInternal(list, identItems);
                        if (IsIdentIndex(identData))
                        {
                            var val = (double)identData;
                            int index = (int)val;
                            if (indexFromOne)
                                index--;

                            valData = items.Items[index];
                        }
                        else
                        {
                            valData = items.Items[identData.ToString()];
                        }
                    }

                    return valData;
                }
                catch (Exception ex)
                {
                    if (ShowExceptions)
                        MessageBox.Show(ex.ToString(), "Matlab - GetDataInternal");

                    return null;
                }
            }

            #endregion interne

            #region test

            /// <summary>
            /// Runs the intended call order: count patients, select patient 0, inspect and filter
            /// devices, activate device 0, then read data from set 0 and list 0 by name.
            /// </summary>
            public static void Test()
            {
                double patCount = GetPrePatientCount();
                PatientInfo patInfo = GetPrePatientInfo(0);

                bool res = SetPatientActive(0);

                double preDevCount = GetPreDeviceCount();
                DeviceInfo preDevInfo = GetPreDeviceInfo(0);

                int deviceCount = (int)SelectDevicesByNameAndNote("Bota", "bbbbb");

                for (int i = 0; i < deviceCount; i++)
                {
                    DeviceInfo devInfo = GetDeviceInfo(i);
                }

                res = SetDeviceActive(0);

                // The 0d literals are needed because only boxed doubles are treated as indices; a
                // plain 0 would be looked up as the name "0".
                double[,] values = (double[,])GetDataValue(0d, 0d, "AccelGyroMag");
                double[,] values2 = (double[,])GetDataValue(0d, 0d, "Pressure");
            }

            #endregion test

            /// <summary>
            /// Null until Start runs.
            /// </summary>
            private static StorageMain Storage = null;
            /// <summary>
            /// Set by SetPatientActive and read by every pre-selection and SelectDevices* method
            /// except SelectDevicesByUser.
            /// </summary>
            private static DataNodeBase nodePatient = null;
            /// <summary>
            /// Starts empty and every assignment in this class gives a non-null list, so the null
            /// checks against it do not trigger here.
            /// </summary>
            private static List<DataValueInfoDevice> devices = new List<DataValueInfoDevice>();
            /// <summary>
            /// Always a 0-based position in devices and never reset by the selection methods
            /// themselves.
            /// </summary>
            private static int deviceIndex = 0;
            /// <summary>
            /// Set only through SetIndexFrom.
            /// </summary>
            private static bool indexFromOne = false;

            /// <summary>
            /// When valid is false, name is null and time is default(DateTime).
            /// </summary>
            public struct DataInfo
            {
                public bool valid;
                public string name;
                public DateTime time;
            }

            /// <summary>
            /// time stays default(DateTime) when the device value does not specify one, and note is
            /// empty when its lookup fails.
            /// </summary>
            public struct DeviceInfo
            {
                public bool valid;
                public string name;
                public DateTime time;
                public string note;
            }

            /// <summary>
            /// Filled only by GetPrePatientInfo, where valid = false leaves both names null.
            /// </summary>
            public struct PatientInfo
            {
                public bool valid;
                public string nameFirst;
                public string nameLast;
            }
        }
    }
}
