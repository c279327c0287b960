/*
 * Models a tree node kept on disk as a directory plus an optional file name, with its value loaded
 * and saved through the shared data store set up in the base class. Children are entries named "V"
 * plus seven characters, either subdirectories or .xml files. For a loaded value that is not of
 * Root type they sit in an "Items" subdirectory. A Root value, or a node with no loaded value,
 * keeps them in its own directory. Counting children also refreshes the highest child number,
 * which adding a child uses to choose the next number. Progress, stop and step settings pass
 * straight through to the data store.
 */
using System;
using System.IO;
using System.Windows;
using UniversalDataV4.DataStore;
using Constants = UniversalDataV4.Constants;
using DataNode = UniversalDataV4.Node;
using DataValue = UniversalDataV4.Values;
using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalXmlV4.Main;
using static UniversalDataV4.Constants.ConstantTypes;
using static UniversalDataV4.Node.DataNodeBase;
using static UniversalXmlV4.Main.MainXml;

namespace UniversalXmlV4.Node
{
    public class DataNodeXml : DataNodeXmlBase
    {
        public DataNodeXml(string dirNameIn) : this(dirNameIn, string.Empty, true) { }
        public DataNodeXml(string dirNameIn, bool loadNow) : this(dirNameIn, string.Empty, loadNow) { }
        public DataNodeXml(string dirNameIn, string fileNameIn) : this(dirNameIn, fileNameIn, true) { }
        /// <summary>
        /// A path that has an extension is treated as a file path, so no directory is created for
        /// it. A null directory leaves the node without a directory and without a value. With
        /// loadNow set, an empty file name loads by directory alone; otherwise the load uses the
        /// directory and the file name.
        /// </summary>
        public DataNodeXml(string dirNameIn, string fileNameIn, bool loadNow)
        {
            if (dirNameIn != null)
            {
                dirName = dirNameIn;
                if ((!Path.HasExtension(dirNameIn)) && (!Directory.Exists(dirName)))
                    Directory.CreateDirectory(dirName);
                if (fileNameIn != null) fileName = fileNameIn;
                if (loadNow)
                {
                    if (string.IsNullOrEmpty(fileName)) dataValue = iDataStore.Load(dirNameIn, false);
                    else dataValue = iDataStore.Load(dirNameIn, fileName, false);
                    if (dataValue == null) return;
                }
            }
        }
        public DataNodeXml(string dirNameIn, DataValueExtBase dataValueIn) : this(dirNameIn, dataValueIn, true) { }
        /// <summary>
        /// Builds a node around a value that is already known. With saveNow set, the value is
        /// written through ValueToXml with 0xFFFF passed as the index. Root values are never
        /// written here.
        /// </summary>
        public DataNodeXml(string dirNameIn, DataValueExtBase dataValueIn, bool saveNow)
        {
            if (dirNameIn != null)
            {
                dirName = dirNameIn;
                if ((!Path.HasExtension(dirNameIn)) && (!Directory.Exists(dirName)))
                {
                    // If the directory cannot be created, a message box reports it and
                    // construction continues anyway.
                    try
                    {
                        Directory.CreateDirectory(dirName);
                    }
                    catch { MessageBox.Show("Nelze vytvorit adresar: " + dirName, "!!! Chyba konfigurace 'UniversalStorage' !!!"); }
                }
            }
            dataValue = dataValueIn;
            if ((saveNow) && (dataValue.DataType != EnumDataValueType.Root))
                iDataStore.ValueToXml(dirNameIn, 0xFFFF, dataValue, false);
        }
        /// <summary>
        /// Lazy load: the first read with no cached value loads from dirName and fileName and keeps
        /// the result.
        /// </summary>
        public override DataValueExtBase Value { get => (dataValue == null) ? dataValue = iDataStore.Load(dirName, fileName, false) : dataValue; set { dataValue = value; } }
        /// <summary>
        /// Counts entries matching "V???????.*" that are directories (no extension) or .xml files,
        /// and records the highest number among them. Example: V0000003 and V0000012.xml give a
        /// count of 2 and a maximum of 12, while V0000005.dat is skipped.
        /// </summary>
        public override uint ChildrenCount()
        {
            string dirItems = dirName;
            if ((dataValue != null) && (dataValue.DataType != EnumDataValueType.Root))
                dirItems = Path.Combine(dirName, "Items");
            childrenCount = 0;
            childrenNumberMax = 0;
            // If dirItems does not exist, GetFileSystemEntries throws DirectoryNotFoundException.
            string[] items = Directory.GetFileSystemEntries(dirItems, "V???????.*");
            if ((items != null) && (items.Length > 0))
            {
                Array.Sort(items);
                foreach (string item in items)
                    if ((!Path.HasExtension(item)) || (Path.GetExtension(item) == ".xml"))
                    {
                        string itemName = Path.GetFileNameWithoutExtension(item);
                        if (itemName.StartsWith("V"))
                        {
                            // The seven characters after "V" must all be digits, otherwise
                            // uint.Parse throws.
                            uint index = uint.Parse(itemName.Substring(1, 7));
                            if (index > childrenNumberMax) childrenNumberMax = index;
                            childrenCount++;
                        }
                    }
            }
            return childrenCount;
        }
        public override DataNodeBase[] GetChildren()
        {
            if ((dataValue != null) && (dataValue.DataType != EnumDataValueType.Root))
                return GetChildren(Path.Combine(dirName, "Items"));
            return GetChildren(dirName);
        }
        /// <summary>
        /// The whole child list is rebuilt from disk on every call. number is a position in the
        /// sorted list, not the number in the entry name. A position past the end throws.
        /// </summary>
        public override DataNodeBase GetChild(ushort number)
        {
            return GetChildren()[number];
        }
        public override DataNodeBase AddChild(DataValueExtBase dataValueChild, ushort index = 0)
        {
            if ((dataValue != null) && (dataValue.DataType != EnumDataValueType.Root))
                return IntAddChild(Path.Combine(dirName, "Items"), dataValueChild, index);
            return IntAddChild(dirName, dataValueChild, index);
        }
        public override DataNodeBase AddChild(DataValueExtBase dataValueChild, EnumAddChildType typeIn, ushort index = 0)
        {
            if ((dataValue != null) && (dataValue.DataType != EnumDataValueType.Root))
                return IntAddChild(Path.Combine(dirName, "Items"), dataValueChild, typeIn, index);
            return IntAddChild(dirName, dataValueChild, typeIn, index);
        }
        /// <summary>
        /// typeIn is not used; the new child gets the next free number and loads nothing.
        /// </summary>
        public override DataNodeBase CreateChild(EnumAddChildType typeIn)
        {
            return CreateChildEmpty();
        }
        /// <summary>
        /// A child with an empty file name or "Value" is stored as a directory and is deleted
        /// together with its contents. Otherwise every file sharing its base name, whatever the
        /// extension, is deleted. The cached children list is not touched.
        /// </summary>
        public override void RemoveChild(DataNodeBase dataValueChild)
        {
            DataNodeXmlBase dataNode = (DataNodeXmlBase)dataValueChild;
            if (string.IsNullOrEmpty(dataNode.FileName) || dataNode.FileName == "Value")
                Directory.Delete(dataNode.DirName, true);

            else
                foreach (string file in Directory.GetFiles(dataNode.DirName, dataNode.FileName + ".*"))
                    File.Delete(file);
        }
        public override void Save()
        {
            // Creating the directory first lets a node made with loadNow false be saved to a path
            // that does not exist yet.
            if (!Directory.Exists(dirName))
                Directory.CreateDirectory(dirName);
            iDataStore.Save(dirName, dataValue);
        }
        public override void Load()
        {
            // If the directory is missing, the current value is kept unchanged.
            if (!Directory.Exists(dirName)) return;
            dataValue = iDataStore.Load(dirName, fileName, true);
        }
        public override void Update()
        {
            iDataStore.Update(dirName, fileName, dataValue);
        }
        public override void Delete()
        {
            // Follows the same directory-or-files rule as RemoveChild, applied to this node
            // itself.
            if (string.IsNullOrEmpty(fileName) || fileName == "Value")
                Directory.Delete(dirName, true);
            else
                foreach (string file in Directory.GetFiles(dirName, fileName + ".*"))
                    File.Delete(file);
        }
        /// <summary>
        /// The casts require the store returned by GetInstance to be a MainXml; any other store
        /// throws InvalidCastException here and in Items.
        /// </summary>
        public override event DelegateEventProgress OnEventProgress
        {
            add => ((MainXml)iDataStore).delegateEventProgress += value;
            remove => ((MainXml)iDataStore).delegateEventProgress -= value;
        }
        public override bool Stop { get => iDataStore.StopRequest; set => iDataStore.StopRequest = value; }
        public override int Step { get => iDataStore.StepItems; set => iDataStore.StepItems = value; }
        public override int Items => ((MainXml)iDataStore).Items(dirName);
    }
}
