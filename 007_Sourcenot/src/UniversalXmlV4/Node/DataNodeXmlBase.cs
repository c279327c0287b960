/*
 * Shared base for XML-backed nodes. It holds the node's directory and file name and a data store
 * taken from GetInstance when the node is constructed. It lists, adds and creates children in a
 * directory chosen by the derived class. Adding first calls ChildrenCount so the next child number
 * reflects what is currently on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UniversalDataV4.DataStore;
using Constants = UniversalDataV4.Constants;
using DataNode = UniversalDataV4.Node;
using DataValue = UniversalDataV4.Values;
using static UniversalDataV4.Node.DataNodeBase;
using static UniversalXmlV4.Main.DataStoreXml;
using static UniversalXmlV4.Main.MainXml;

namespace UniversalXmlV4.Node
{
    public class DataNodeXmlBase : DataNode.DataNodeBase
    {
        protected string dirName;
        public string DirName { get => dirName; }
        protected string fileName;
        public string FileName { get => fileName; }
        /// <summary>
        /// Reading Value here can trigger a load in a derived node. Info items show the last
        /// segment of the directory; every other value shows the file name.
        /// </summary>
        public override string Info => (Value.IsInfoItem) ? " Dir=" + Path.GetFileName(DirName) : " File=" + FileName;
        protected IDataStoreBase iDataStore = GetInstance();
        /// <summary>
        /// Rebuilds the children list from disk in sorted name order. A directory becomes a node
        /// loaded by directory, an .xml file becomes a node loaded by directory and base name, and
        /// any other extension is skipped. Every child is constructed with loading on, so it reads
        /// its value immediately.
        /// </summary>
        protected DataNode.DataNodeBase[] GetChildren(string directory)
        {
            if (children == null)
                children = new List<DataNode.DataNodeBase>();
            children.Clear();
            string[] items = Directory.GetFileSystemEntries(directory, "V???????.*");
            if ((items != null) && (items.Length > 0))
            {
                Array.Sort(items);
                DataNodeXml child = null;
                foreach (string item in items)
                {
                    child = null;
                    if (Path.HasExtension(item))
                    {
                        if (Path.GetExtension(item) == ".xml")
                            child = new DataNodeXml(Path.GetDirectoryName(item), Path.GetFileNameWithoutExtension(item));
                    }
                    else child = new DataNodeXml(item);
                    if (child != null)
                    {
                        child.Parent = this;
                        children.Add(child);
                    }
                }
                // childrenCount is whatever the last ChildrenCount call left; this method does not
                // recompute it.
                if (childrenCount > 0) childrenNumberMax++;
            }
            return children.ToArray();
        }
        protected DataNode.DataNodeBase IntAddChild(string directory, DataValue.DataValueExtBase dataValueChild, ushort index = 0)
        {
            return IntAddChild(directory, dataValueChild, EnumAddChildType.None, index);
        }
        /// <summary>
        /// An index of 0 means append: the value is written under childrenNumberMax + 1 and the
        /// maximum is advanced locally, so a maximum of 12 writes number 13 and becomes 13. A
        /// nonzero index is written under that number, and the counts are then re-read from disk.
        /// LogicalOnly passes toStore false to ValueToXml, and WithoutNode returns null instead of
        /// a node.
        /// </summary>
        protected DataNode.DataNodeBase IntAddChild(string directory, DataValue.DataValueExtBase dataValueChild, EnumAddChildType typeIn, ushort index = 0)
        {
            ChildrenCount();
            bool toStore = true;
            if ((typeIn & EnumAddChildType.LogicalOnly) != 0)
                toStore = false;
            string fileName = iDataStore.ValueToXml(directory, (index == 0) ? (ushort)((childrenNumberMax + 1)) : index, dataValueChild, toStore);
            if (index == 0) childrenNumberMax++;
            else ChildrenCount();
            DataNodeXml child = null;
            if ((typeIn & EnumAddChildType.WithoutNode) == 0)
            {
                // The path returned by ValueToXml supplies the child's directory and base name.
                // The value is assigned directly, so the new child does not read it back from
                // disk.
                child = new DataNodeXml(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
                child.Value = dataValueChild;
                child.parent = this;
            }
            return child;
        }
        protected DataNode.DataNodeBase CreateChildEmpty()
        {
            ChildrenCount();
            // Asks the store for the child directory of dirName at the next free number. The node
            // is created with loading off, so nothing on disk is read.
            return new DataNodeXml(((UniversalXmlV4.Main.MainXml)iDataStore).GetChildDirectory(dirName, childrenNumberMax + 1), false);
        }
    }
}
