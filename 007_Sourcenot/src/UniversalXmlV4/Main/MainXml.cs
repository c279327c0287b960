/*
 * Writes a tree of data values to XML files on disk and reads it back. Every public Save, Update
 * and Load resets the processed counter and the stop flag, then hands off to
 * ValueToXml/ValuesToXml or ValueFromXml/ValuesFromXml, which recurse through the tree. A numbered
 * node whose type has the Inf bit gets its own VNNNNNNN directory holding Value.xml, InfoGroups,
 * relations and an Items subdirectory of numbered children; any other numbered node becomes a
 * single VNNNNNNN.xml file. The storeType field, set by the save and update entry points, decides
 * whether every node is written and old numbered entries are removed, or only changed nodes are
 * written. Progress goes out through the event every stepItems nodes, and once more with
 * Int32.MaxValue when a save or update finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.DataStore;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Node;
using UniversalDataV4.Others;
using UniversalDataV4.Relations;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesGraphics;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.ValuesItemsUni;
using UniversalXmlV4.Comment;
using UniversalXmlV4.Relation;
using UniversalXmlV4.Values;


namespace UniversalXmlV4.Main
{
    /// <summary>
    /// Storing the node data in individual Xml files
    /// Store or Load one node, in Xml file: "ValueName.xml" into directory
    /// or
    /// Update All data node with Xml files in directory -> directory/SubNode/ValueName.xml
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal class MainXml : IDataStoreXml, IDataStoreBase
    {
        /// <summary>
        /// With the default of 10, the progress event fires on every tenth node read or written;
        /// zero or a negative value turns off the periodic calls, because both loops check
        /// stepItems &gt; 0 first.
        /// </summary>
        private int stepItems = 10;

        /// <summary>
        /// Event, for progress representation
        /// </summary>
        public event DelegateEventProgress OnEventProgress
        {
            // Handlers are chained into delegateEventProgress, and the store invokes that field
            // directly with ?. so having no subscriber is allowed.
            add { delegateEventProgress = (DelegateEventProgress)Delegate.Combine(delegateEventProgress, value); }
            remove { delegateEventProgress = (DelegateEventProgress)Delegate.Remove(delegateEventProgress, value); }
        }

        /// <summary>
        /// Internal, so other code in the assembly can invoke or replace the chain without going
        /// through the event accessors.
        /// </summary>
        internal DelegateEventProgress delegateEventProgress;
        /// <summary>
        /// Counts nodes read or written since the last public entry point reset it to zero; Item
        /// exposes the same field for reading and setting.
        /// </summary>
        private int itemProcessed;
        /// <summary>
        /// Only the StopRequest property takes this lock; the entry points and the recursion loops
        /// read and write stopRequest directly.
        /// </summary>
        private object stopRequestLock = new object();

        /// <summary>
        /// Checked before each entry in the ValuesFromXml and ValuesToXml loops; when it is true
        /// they return with what is done so far, but the node in progress is still finished.
        /// </summary>
        private bool stopRequest;

        /// <summary>
        /// Used to stop epic wok with better performance
        /// </summary>
        public bool StopRequest
        {
            get { lock (stopRequestLock) { return stopRequest; } }
            set { lock (stopRequestLock) { stopRequest = value; } }
        }


        /// <summary>
        ///  Step in items processing to call OnEventProgress
        /// </summary>
        public int StepItems { get => stepItems;
            set => stepItems = value;
        }

        public int Item { get => itemProcessed;
            set => itemProcessed = value;
        }

        /// <summary>
        /// Store writes every node and clears old numbered entries before writing an array; Update
        /// writes a node's XML only when ChangeData is set and its comments only when
        /// ChangeComments is set. The Load methods never change it.
        /// </summary>
        private EnumStoreType storeType;
        /// <summary>
        /// Handed to the DataTo helpers for Fld, Lst, Mat2D, ImageBytes and BitmapImage values; the
        /// other value types ignore it.
        /// </summary>
        private Constants.EnumStoreValuesType storeValuesType;

        public Constants.EnumStoreValuesType StoreValuesType
        {
            get => storeValuesType;
            set => storeValuesType = value;
        }

        /// <summary>
        /// Store DataValueBase data node with all children nodes - in xml files
        /// </summary>
        /// <param name="directory">For places xml files</param>
        /// <param name="dataValueBase">All value data nodes</param>
        public void Save(string directory, DataValueExtBase dataValueBase)
        {
            // Passing 0xFFFF as the item number means no number, so the root is written as
            // Value.xml directly in the given directory.
            storeType = EnumStoreType.Store;
            itemProcessed = 0;
            stopRequest = false;
            ValueToXml(directory, 0xFFFF, dataValueBase, false);
            // Handlers receive Int32.MaxValue after the whole tree is written, a value that the
            // periodic node counts don't reach in practice.
            delegateEventProgress?.Invoke(Int32.MaxValue);
        }

        /// <summary>
        /// Stores a number of element in xml file in subdirectory named "VNNNNNNN"
        /// </summary>
        /// <param name="directory">For places xml files</param>
        /// <param name="dataValueBase">Store this as item down in group</param>
        /// <param name="number">Numbered subfolder</param>
        public void Save(string directory, DataValueExtBase dataValueBase, ushort number)
        {
            storeType = EnumStoreType.Store;
            itemProcessed = 0;
            stopRequest = false;
            // For example, number 5 writes a non-Inf node as V0000005.xml inside directory, and an
            // Inf node as directory/V0000005/Value.xml with its children under
            // directory/V0000005/Items. Since 0xFFFF stands for no number, 65535 itself is written
            // as Value.xml.
            ValueToXml(directory, number, dataValueBase, false);
            delegateEventProgress?.Invoke(Int32.MaxValue);
        }

        /// <summary>
        /// Stores an array as data node others (heritage from DataValue)
        /// </summary>
        /// <param name="directory">For places xml files</param>
        /// <param name="dataValueBases">All value data nodes</param>
        public void Save(string directory, DataValueExtBase[] dataValueBases)
        {
            storeType = EnumStoreType.Store;
            itemProcessed = 0;
            stopRequest = false;
            // An empty subDir makes ValuesToXml write into directory itself, and in Store mode it
            // first deletes every V???????.* file and V??????? directory already there.
            ValuesToXml(directory, string.Empty, dataValueBases);
            delegateEventProgress?.Invoke(Int32.MaxValue);
        }

        /// <summary>
        /// Save only for changed data node
        /// </summary>
        public void Update(string directory, string fileName, DataValueExtBase dataValueBase)
        {
            storeType = EnumStoreType.Update;
            itemProcessed = 0;
            stopRequest = false;
            // The node goes to fileName.xml, or to Value.xml when fileName is null or empty, and
            // only if its ChangeData flag is set.
            ValueToXml(directory, fileName, dataValueBase, false);
            delegateEventProgress?.Invoke(Int32.MaxValue);
            storeType = EnumStoreType.Store; // AddChild after an update stores the new node whole
        }

        /// <summary>
        /// Save only for changed data node
        /// </summary>
        public void Update(string directory, DataValueExtBase dataValueBase)
        {
            storeType = EnumStoreType.Update;
            itemProcessed = 0;
            stopRequest = false;
            // Inf nodes still recurse into their children even when their own XML is skipped, so
            // changed descendants below an unchanged container are written.
            ValueToXml(directory, 0xFFFF, dataValueBase, false);
            delegateEventProgress?.Invoke(Int32.MaxValue);
            storeType = EnumStoreType.Store; // AddChild after an update stores the new node whole
        }

        /// <summary>
        /// Save only for changed data node
        /// </summary>
        public void Update(string directory, DataValueExtBase[] dataValueBases)
        {
            storeType = EnumStoreType.Update;
            itemProcessed = 0;
            stopRequest = false;
            // In Update mode ValuesToXml deletes nothing, so on-disk items beyond the end of a
            // shorter array stay on disk.
            ValuesToXml(directory, string.Empty, dataValueBases);
            delegateEventProgress?.Invoke(Int32.MaxValue);
            storeType = EnumStoreType.Store; // AddChild after an update stores the new node whole
        }

        /// <summary>
        /// Only the two save modes; loading doesn't use this enum.
        /// </summary>
        private enum EnumStoreType
        {
            Store,
            Update
        }

        /// <summary>
        /// Load data node values from xml files in directory with all child data nodes
        /// </summary>
        public DataValueExtBase Load(string directory, bool all)
        {
            // A null file name makes ValueFromXml read Value.xml in directory.
            itemProcessed = 0;
            stopRequest = false;
            return ValueFromXml(directory, null, all);
        }

        /// <summary>
        /// Load data node values from xml files in directory with all child data nodes
        /// </summary>
        public DataValueExtBase Load(string directory, string fileName, bool all)
        {
            itemProcessed = 0;
            stopRequest = false;
            return ValueFromXml(directory, fileName, all);
        }

        /// <summary>
        /// Load numbered data node.
        /// NNNNNNNN - subfolder name of the item follow after her root data node
        /// </summary>
        /// <param name="directory">Directory of root data node</param>
        /// <param name="number">Subfolder (4 bytes number) of numbered item</param>
        /// <param name="all">Item with items as array</param>
        /// <returns>Being loaded data node</returns>
        public DataValueExtBase Load(string directory, ushort number, bool all)
        {
            itemProcessed = 0;
            stopRequest = false;
            // The D7 format pads to seven digits, so number 12 gives "V0000012". If a directory
            // with that name exists, it holds an Inf node and its Value.xml is loaded; otherwise
            // directory/V0000012.xml is read as a plain numbered node.
            string numberedName = $"V{number:D7}";
            if (!Directory.Exists(Path.Combine(directory, numberedName)))
                return ValueFromXml(directory, numberedName, all);
            directory = Path.Combine(directory, numberedName);
            return ValueFromXml(directory, null, all);
        }

        /// <summary>
        /// Load data node file with extension ".xml" from directory, and all child data nodes
        /// </summary>
        /// <param name="directory">Directory of these data node file</param>
        /// <param name="all">With item as all</param>
        /// <returns>Array of data nodes in directory</returns>
        public List<DataValueExtBase> LoadMany(string directory, bool all)
        {
            itemProcessed = 0;
            stopRequest = false;
            // Reads every numbered entry directly inside directory, in name order, without looking
            // in an Items subdirectory.
            return ValuesFromXml(directory, all);
        }

        /// <summary>
        /// Number or items in constructions
        /// </summary>
        public int Items(string path)
        {
            // Counts every .xml file under path at any depth, including Value.xml files and XML
            // written by the helpers, so the result is a file count rather than a node count.
            int count = Directory.GetFiles(path, "*.xml").Length;
            foreach (string directory in Directory.GetDirectories(path))
                count += Items(directory);
            return count;
        }

        /// <summary>
        /// Full directory path of the number item
        /// </summary>
        /// <param name="dir">Parent full directory path</param>
        /// <param name="number">Number of the item</param>
        /// <returns>Full directory path of the number item</returns>
        public string GetChildDirectory(string dir, uint number)
        {
            // For example, dir "A" and number 3 give "A/Items/V0000003", the directory where
            // ValueToXml places an Inf child stored at index 3 of its parent's items.
            return Path.Combine(Path.Combine(dir, "Items"), $"V{number:D7}");
        }

        #region Values

        internal List<DataValueExtBase> ValuesFromXml(string directory, bool all)
        {
            // Entries without an extension are treated below as VNNNNNNN node directories, and
            // files with the same name but other extensions are passed over.
            string[] entries = Directory.GetFileSystemEntries(directory, "V???????.*");
            // The seven-digit zero padding makes name order match the saved index order, for
            // example V0000002 before V0000010, so items come back in the order they were written.
            Array.Sort(entries); // важно
            List<DataValueExtBase> items = new List<DataValueExtBase>();
            DataValueExtBase dataValueBase;
            foreach (string entry in entries)
            {
                if (stopRequest) return items;
                dataValueBase = null;
                // An entry without an extension is taken as a directory holding an Inf node; files
                // with an extension other than .xml, such as .cmt, produce no node.
                if (Path.HasExtension(entry)) // file
                {
                    if (Path.GetExtension(entry) == ".xml") // Value.xml
                        dataValueBase = ValueFromXml(Path.GetDirectoryName(entry), Path.GetFileNameWithoutExtension(entry), all);
                }
                else // dir VNNNNNNN
                    dataValueBase = ValueFromXml(entry, string.Empty, all);
                // ValueFromXml returns null for a missing file or a failed load; that entry is
                // dropped and the items after it move up one index in the list.
                if (dataValueBase != null)
                    items.Add(dataValueBase);
            }
            return items;
        }

        
        /// <summary>
        /// Reads one node from fileName.xml, or Value.xml when the name is null or empty, and
        /// returns null if the file is missing or anything throws. Containers also load their info
        /// groups and, when all is true, their items and relations.
        /// </summary>
        internal DataValueExtBase ValueFromXml(string directory, string fileName, bool all)
        {
            try
            {
                DataValueExtBase dataValue = null;
                if (fileName == null || fileName == string.Empty)
                    fileName = "Value";
                string myFile = Path.Combine(directory, $@"{fileName}.xml");
                // A missing file returns null without any message, unlike the exceptions caught
                // below.
                if (!File.Exists(myFile)) return null;
                using (XmlTextReader xmlTextReader = new XmlTextReader(Path.Combine(directory, fileName + @".xml")))
                {
                    xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
                    // The first Read lands on the root element named "DV" plus the type written by
                    // ValueToXml; the prefix is removed and the rest is parsed with Enum.Parse,
                    // which throws on an unknown name and ends in the catch below.
                    xmlTextReader.Read();
                    string sv = xmlTextReader.Name;
                    sv = sv.Remove(0, "DV".Length);
                    EnumDataValueType enumDataValueType = (EnumDataValueType) Enum.Parse(typeof(EnumDataValueType), sv);
                    xmlTextReader.MoveToFirstAttribute();
                    // A missing UsrId attribute yields null, which is turned into an empty string
                    // so the lookups and the UserIdent assignment below never see null.
                    string userId = xmlTextReader.GetAttribute("UsrId", "");
                    if (userId == null)userId = string.Empty;
                    if (enumDataValueType != EnumDataValueType.ItmsUni)
                    {
                        // The class is looked up by type and user id, and looked up again with an
                        // empty id when that pair has no match.
                        dataValue = TableOfClasses.GetInstance(enumDataValueType, userId);
                        if (dataValue == null) // variant with no UsrId attr
                            dataValue = TableOfClasses.GetInstance(enumDataValueType, string.Empty);
                    }
                    else
                    {
                        // If the ItemsClassName attribute is missing, Contains throws and the
                        // catch returns null. When the name contains "Default", the ItemValueCount
                        // attribute is parsed as a 16-bit integer and passed on; otherwise a count
                        // of 0 is passed.
                        string sitemsClassName = xmlTextReader.GetAttribute("ItemsClassName", "");
                        if (sitemsClassName.Contains("Default"))
                        {
                            int itemValueCount = System.Int16.Parse(xmlTextReader.GetAttribute("ItemValueCount", ""));
                            dataValue = DataValueUni.GetInstanceItemsUni(sitemsClassName, string.Empty, itemValueCount);
                        }
                        else
                        {
                            dataValue = DataValueUni.GetInstanceItemsUni(sitemsClassName, string.Empty, 0);
                        }
                    }

                    // Type and user id are set before DataValueBaseXml reads the common
                    // attributes, so the reader works on a fully identified instance.
                    dataValue.DataValueType = enumDataValueType;
                    dataValue.UserIdent = userId;
                    DataValueBaseXml.FromXml(xmlTextReader, dataValue);
                    if ((dataValue.DataValueType & EnumDataValueType.Inf) != 0) // MaskItems - When items as Array
                    {
                        DataValueInfoHighBase dataValueInfoHigh = (DataValueInfoHighBase) dataValue;
                        #region Load InfoGroups
                        // Info groups are always loaded with all set to true, so group members
                        // come back with their full subtrees whatever the caller passed.
                        InfoGroup[] itemGroups = FromXmlInfoGroups(directory, true);
                        if (itemGroups != null && itemGroups.Length > 0)
                            dataValueInfoHigh.InfoGroups.AddRange(itemGroups); 
                        #endregion

                        #region Items
                        if (all) // Senseless to return the items into items
                        {
                            List<DataValueExtBase> items =
                                ValuesFromXml(Path.Combine(directory, "Items"), all);
                            // The loaded array replaces ItemsAllBase, so any items the new
                            // instance already had are discarded.
                            dataValueInfoHigh.ItemsAllBase = items.ToArray();
                        }
                        #endregion

                        #region Relations
                        if (all)
                        {
                            UniversalDataV4.Relations.Relation[] relations = UniversalXmlV4.Relation.Relations.FromXml(directory);
                            if (relations != null && relations.Length > 0)
                                dataValueInfoHigh.Relations.All = relations;
                        }
                        #endregion
                    }
                    else
                    {
                        #region Fill
                        // Default names are read only when ValueNames is set, before the
                        // type-specific data; this is the same order ValueToXml writes them in,
                        // and the reader depends on that order.
                        if (dataValue.ValueNames != null) DataValueDefaultXml.FromXml(xmlTextReader, dataValue);
                        // Masking with DataTypeMask picks the reader; a type not listed here reads
                        // nothing beyond the common attributes and default names.
                        switch (dataValue.DataValueType & EnumDataValueType.DataTypeMask)
                        {
                            case EnumDataValueType.Fld:
                                DataValueFieldBase dataValueFieldBase = (DataValueFieldBase) dataValue;
                                DataValueFieldXml.FromXml(xmlTextReader, dataValueFieldBase);
                                DataValueFieldXml.DataFrom(directory, fileName, xmlTextReader, dataValueFieldBase);
                                break;
                            case EnumDataValueType.Lst:
                                DataValueListBase dataValueListBase = (DataValueListBase) dataValue;
                                DataValueListXml.FromXml(xmlTextReader, dataValueListBase);
                                DataValueListXml.DataFrom(directory, fileName, xmlTextReader, dataValueListBase);
                                break;
                            case EnumDataValueType.ItmsTmsPrm:
                            case EnumDataValueType.ItmsTmsPnt2D:
                            case EnumDataValueType.ItmsTmsPnt3D:
                            case EnumDataValueType.ItmsNamPrm:
                            case EnumDataValueType.ItmsNumPrm:
                            case EnumDataValueType.ItmsNumPnt3D:
                            case EnumDataValueType.ItmsNumFld:
                                DataValueListITimeValuesXml.FromXml(xmlTextReader, (DataValueItemsAnyValueBase) dataValue);
                                break;
                            case EnumDataValueType.Mat2D:
                                DataValueMatrix2DBase dataValueMatrixBase = (DataValueMatrix2DBase) dataValue;
                                DataValueMatrixXml.FromXml(xmlTextReader, dataValueMatrixBase);
                                DataValueMatrixXml.DataFrom(directory, fileName, xmlTextReader, dataValueMatrixBase);
                                break;
                            case EnumDataValueType.ImageBytes:
                                DataValueImageBytes dataValueImageBytesBase = (DataValueImageBytes) dataValue;
                                DataValueImageBytesXml.FromXml(xmlTextReader, dataValueImageBytesBase);
                                DataValueImageBytesXml.DataFrom(directory, fileName, xmlTextReader, dataValueImageBytesBase);
                                break;
                            case EnumDataValueType.BitmapImage:
                                DataValueBitmapImage dataValueBitmapImage = (DataValueBitmapImage) dataValue;
                                DataValueBitmapImageXml.FromXml(xmlTextReader, dataValueBitmapImage);
                                DataValueBitmapImageXml.DataFrom(directory, fileName, xmlTextReader, dataValueBitmapImage);
                                break;
                            case EnumDataValueType.Graphics:
                                DataValueGraphicsXml.FromXml(xmlTextReader, (DataValueGraphicsBase) dataValue);
                                break;
                            case EnumDataValueType.ItmsUni:
                                DataValuesNumberUniXml.FromXml(xmlTextReader, (DataValueItemsUniBase) dataValue);
                                break;
                        } 
                        #endregion
                    }
                }
                #region Comments
                // Comments are read from fileName.cmt beside the XML file, after the reader has
                // been closed, and only if that file exists.
                string fileNameCmt = Path.Combine(directory, $"{fileName}.cmt");
                if (File.Exists(fileNameCmt))
                {
                    Comments.FromXml(directory, fileName, dataValue.Comments);
                } 
                #endregion
                itemProcessed++;
                // For example, with stepItems 10, the 10th, 20th and 30th loaded nodes raise the
                // event with the running count.
                if ((stepItems > 0) && (itemProcessed % stepItems == 0))
                    delegateEventProgress?.Invoke(itemProcessed);
                // The change flag is cleared after loading, as after saving, so a freshly loaded
                // node starts out unmarked for the next Update.
                dataValue.ChangeGlobal = false;
                return dataValue;
            }
            catch (Exception exception)
            {
                // Any failure shows a message box with the exception text and returns null; a
                // caller loading a list then drops that entry.
                System.Windows.MessageBox.Show(exception.ToString(), "!!! FromXml - ValueFromXml !!!");
                return null;
            }
        }

        /// <summary>
        /// Writes each array element as a numbered node, creating subDir under directory first when
        /// it is given, and stops early when stopRequest is set.
        /// </summary>
        public void ValuesToXml(string directory, string subDir, DataValueExtBase[] dataValueExtBases)
        {
            if (subDir != string.Empty)
            {
                directory = Path.Combine(directory, subDir);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
            }
            // In Store mode every existing numbered file (including .cmt and helper files matching
            // the pattern) and numbered directory is deleted first, so a shorter array leaves no
            // old items behind.
            if (storeType == EnumStoreType.Store) // stored again whole, old items away
            {
                foreach (string entry in Directory.GetFiles(directory, "V???????.*"))
                    File.Delete(entry);
                foreach (string entry in Directory.GetDirectories(directory, "V???????"))
                    Directory.Delete(entry, true);
            }
            // The array index becomes the item number, so element 0 is written as V0000000.xml, or
            // into V0000000/ for an Inf node.
            for (ushort i = 0; i < dataValueExtBases.Length; i++)
            {
                if (stopRequest) return;
                ValueToXml(directory, i, dataValueExtBases[i], false);
            }
        }

        public string ValueToXml(string directory, ushort item, DataValueExtBase dataValueBase, bool onlyThis)
        {
            string valueName = "Value";
            // 0xFFFF means unnumbered, so the node keeps the name Value.
            if (item != 0xFFFF)
            {
                // A numbered Inf node gets its own directory, for example item 3 gives
                // directory/V0000003/Value.xml; other numbered nodes stay in directory as
                // V0000003.xml.
                if ((dataValueBase.DataValueType & EnumDataValueType.Inf) != 0)
                {
                    directory = Path.Combine(directory, $"V{item:D7}");
                    Directory.CreateDirectory(directory);
                }
                else
                    valueName = $"V{item:D7}";
            }
            return ValueToXml(directory, valueName, dataValueBase, onlyThis);
        }

        /// <summary>
        /// Writes one node to valueName.xml (Value.xml when empty), recurses into an Inf node's
        /// groups, relations and items, writes or removes its comments, and returns the XML path
        /// even when the file was skipped.
        /// </summary>
        public string ValueToXml(string directory, string valueName, DataValueExtBase dataValueBase, bool onlyThis)
        {
            if (string.IsNullOrEmpty(valueName))
                valueName = "Value";
            string pathName = Path.Combine(directory, $"{valueName}.xml");
            XmlTextWriter xmlTextWriter = null;
            // A writer is made only in Store mode or for a changed node in Update mode; without it
            // no XML is written, but Inf recursion and the comment handling below still run. With
            // a null encoding XmlTextWriter writes UTF-8 and replaces an existing file.
            if (storeType == EnumStoreType.Store || 
                (storeType == EnumStoreType.Update && dataValueBase.ChangeData))
                xmlTextWriter = new XmlTextWriter(pathName, null);
            if (xmlTextWriter != null)
            {
                xmlTextWriter.Formatting = Formatting.Indented;
                // The root element name is "DV" plus the type name, which ValueFromXml strips and
                // parses back; UsrId is written only when it isn't blank, and the loader treats a
                // missing one as empty.
                xmlTextWriter.WriteStartElement("DV" + dataValueBase.DataValueType);
                if (!string.IsNullOrWhiteSpace(dataValueBase.UserIdent))
                    xmlTextWriter.WriteAttributeString("UsrId", dataValueBase.UserIdent);
                DataValueBaseXml.ToXml(xmlTextWriter, dataValueBase);
            }
            // This branch runs whether or not the node's own XML was written, so in Update mode
            // changed children below an unchanged container are still reached.
            if ((dataValueBase.DataValueType & EnumDataValueType.Inf)!=0) // if items as Array
            {
                DataValueInfoHighBase dataValueInfoHigh = (DataValueInfoHighBase) dataValueBase;

                #region InfoGroups
                if (dataValueInfoHigh.IsInfoGroups)
                    ToXmlInfoGroups(directory, dataValueInfoHigh.InfoGroups); 
                #endregion

                #region Relations
                if (dataValueInfoHigh.IsRelations)
                    UniversalXmlV4.Relation.Relations.ToXml(directory, dataValueInfoHigh.Relations);
                #endregion

                #region Items
                // Children go to directory/Items through ValuesToXml, which in Store mode first
                // clears the numbered entries already there.
                ValuesToXml(directory,"Items", dataValueInfoHigh.ItemsAllBase.ToArray()); 
                #endregion
            }
            else if(xmlTextWriter != null)
            {
                #region Fill
                // Default names are written before the type-specific data because ValueFromXml
                // reads them back in that order from the same element.
                if (dataValueBase.ValueNames != null)
                    DataValueDefaultXml.ToXml(xmlTextWriter, dataValueBase);
                // A type not listed here writes nothing beyond the common attributes and default
                // names.
                switch (dataValueBase.DataValueType & EnumDataValueType.DataTypeMask)
                {
                    case EnumDataValueType.Fld:
                        DataValueFieldXml.ToXml(xmlTextWriter, (DataValueFieldBase) dataValueBase);
                        DataValueFieldXml.DataTo(directory, valueName, xmlTextWriter, (DataValueFieldBase)dataValueBase, storeValuesType);
                        break;
                    case EnumDataValueType.Lst:
                        DataValueListXml.ToXml(xmlTextWriter, (DataValueListBase) dataValueBase);
                        DataValueListXml.DataTo(directory, valueName, xmlTextWriter, (DataValueListBase) dataValueBase, storeValuesType);
                        break;
                    case EnumDataValueType.ItmsTmsPrm:
                    case EnumDataValueType.ItmsTmsPnt2D:
                    case EnumDataValueType.ItmsTmsPnt3D:
                    case EnumDataValueType.ItmsNamPrm:
                    case EnumDataValueType.ItmsNumPrm:
                    case EnumDataValueType.ItmsNumPnt3D:
                    case EnumDataValueType.ItmsNumFld:
                        DataValueListITimeValuesXml.ToXml(xmlTextWriter,(DataValueItemsAnyValueBase) dataValueBase);
                        break;
                    case EnumDataValueType.Mat2D:
                        DataValueMatrixXml.ToXml(xmlTextWriter, (DataValueMatrix2DBase) dataValueBase);
                        DataValueMatrixXml.DataTo(directory, valueName, xmlTextWriter, (DataValueMatrix2DBase) dataValueBase, storeValuesType);
                        break;
                    case EnumDataValueType.ImageBytes:
                        DataValueImageBytesXml.ToXml(xmlTextWriter, (DataValueImageBytes) dataValueBase);
                        DataValueImageBytesXml.DataTo(directory, valueName, xmlTextWriter, (DataValueImageBytes) dataValueBase, storeValuesType);
                        break;
                    case EnumDataValueType.BitmapImage:
                        DataValueBitmapImageXml.ToXml(xmlTextWriter, (DataValueBitmapImage) dataValueBase);
                        DataValueBitmapImageXml.DataTo(directory, valueName, xmlTextWriter, (DataValueBitmapImage) dataValueBase, storeValuesType);
                        break;
                    case EnumDataValueType.Graphics:
                        DataValueGraphicsXml.ToXml(xmlTextWriter, (DataValueGraphicsBase) dataValueBase);
                        break;
                    case EnumDataValueType.ItmsUni:
                        DataValuesNumberUniXml.ToXml(xmlTextWriter, (DataValueItemsUniBase) dataValueBase);
                        break;
                } 
                #endregion
            }
            // The root element is closed and the file released before the comment file is written
            // beside it.
            if (xmlTextWriter != null)
            {
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.Close();
            }
            #region Comments

            // In Store mode a node without comments deletes nothing here; numbered .cmt files have
            // already been removed by the ValuesToXml cleanup, while a Value.cmt file is left in
            // place.
            if (storeType == EnumStoreType.Store ||
                (storeType == EnumStoreType.Update && dataValueBase.ChangeComments))
            {
                if(dataValueBase.IsComments)
                    Comments.ToXml(directory, valueName, dataValueBase.Comments);
                else if (storeType == EnumStoreType.Update)
                {
                    string fileNameCmt = Path.Combine(directory, $"{valueName}.cmt");
                    if (File.Exists(fileNameCmt))
                        File.Delete(fileNameCmt);
                }
            } 

            #endregion
            // The change flag is cleared even in Update mode when nothing was written, since the
            // stored files already match this node.
            dataValueBase.ChangeGlobal = false;
            itemProcessed++;
            if ((stepItems > 0) && (itemProcessed % stepItems == 0))
                delegateEventProgress?.Invoke(itemProcessed);
            // The returned path is the XML file's path whether or not it was written on this call.
            return pathName;
        }

        #endregion

        #region InfoGroups

        public void ToXmlInfoGroups(string directory, InfoGroups infoGroups)
        {
            // An empty group set writes nothing and creates no InfoGroups directory; loading such
            // a node then finds no groups.
            if (infoGroups.CountTotal == 0) return;
            string dirInfoGroups = Path.Combine(directory, "InfoGroups");
            if(!Directory.Exists(dirInfoGroups))
                Directory.CreateDirectory(dirInfoGroups);
            foreach (InfoGroup itemGroup in infoGroups.GetAll())
            {
                // Each group becomes InfoGroups/<group name> holding its items as numbered
                // entries, with the same storeType cleanup rules as Items.
                ValuesToXml(dirInfoGroups, itemGroup.Name, itemGroup.ItemsAllBase);
            }
        }

        public InfoGroup[] FromXmlInfoGroups(string directory, bool all)
        {
            // Returns null, not an empty array, when there is no InfoGroups directory;
            // ValueFromXml checks for both.
            if (!Directory.Exists(Path.Combine(directory, "InfoGroups"))) return null;
            List<InfoGroup> infoGroups = new List<InfoGroup>();
            foreach (string infoGroupsDir in Directory.GetDirectories(Path.Combine(directory, "InfoGroups")))
            {
                // Each group is named after its subdirectory, matching the Name used as the
                // subdirectory when writing.
                InfoGroup infoGroup = new InfoGroup(Path.GetFileNameWithoutExtension(infoGroupsDir));
                // Members load in saved index order through ValuesFromXml, and unreadable entries
                // are left out.
                infoGroup.Items.AddRange(ValuesFromXml(infoGroupsDir, all).ToArray());
                infoGroups.Add(infoGroup);
            }
            return infoGroups.ToArray();
        }

        #endregion
    }
}
