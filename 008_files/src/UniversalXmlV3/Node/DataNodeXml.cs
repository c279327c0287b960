/*
 * Keeps a tree node as a directory on disk, with an optional file name, and leaves the reading and
 * writing of its value to iDataStore. A non-root node keeps its children in an "Items"
 * subdirectory. A root node, or one whose value is not loaded yet, uses its own directory. Child
 * entries are named V followed by seven digits. Constructors either load a value or take one and
 * write it. Value loads lazily, and Save, Update and Delete act on the same directory and file
 * name.
 */
using System;

namespace UniversalXmlV3.Node
{
    public class DataNodeXml : DataNodeXmlBase
    {
        #region >> Constructors
        public DataNodeXml(string dirNameIn)
            : this(dirNameIn, string.Empty, true)
        {
        }

        public DataNodeXml(string dirNameIn, bool loadNow)
            : this(dirNameIn, string.Empty, loadNow)
        {
        }

        public DataNodeXml(string dirNameIn, string fileNameIn)
            : this(dirNameIn, fileNameIn, true)
        {
        }

        /// <summary>
        /// A dirNameIn with an extension is taken as a file path, so no directory is created for
        /// it. A null dirNameIn sets and loads nothing. An empty fileNameIn leaves fileName empty,
        /// so the value is loaded from the directory itself rather than from a named file.
        /// </summary>
        public DataNodeXml(string dirNameIn, string fileNameIn, bool loadNow)
        {
            if (dirNameIn != null)
            {
                dirName = dirNameIn;
                if (!System.IO.Path.HasExtension(dirNameIn))
                {
                    if (!System.IO.Directory.Exists(dirName))
                    {
                        System.IO.Directory.CreateDirectory(dirName);
                    }
                }

                if (fileNameIn != null)
                {
                    fileName = fileNameIn;
                }

                if (loadNow)
                {
                    if (string.IsNullOrEmpty(fileName))
                    {
                        // Cteni datovy hodnoty
                        dataValue = iDataStore.Load(dirNameIn, false);
                    }
                    else
                    {
                        // Cteni datovy hodnoty
                        dataValue = iDataStore.Load(dirNameIn, fileName, false);
                    }
                }
            }
        }

        public DataNodeXml(string dirNameIn, UniversalDataV3.Values.DataValueExtBase dataValueIn)
            : this(dirNameIn, dataValueIn, true)
        {
        }

        /// <summary>
        /// Takes a ready value instead of loading one. If creating the directory fails, a message
        /// box is shown and construction goes on. With saveNow true, dataValueIn must not be null,
        /// since its DataType is read. Roots values are never written here.
        /// </summary>
        public DataNodeXml(string dirNameIn, UniversalDataV3.Values.DataValueExtBase dataValueIn, bool saveNow)
        {
            if (dirNameIn != null)
            {
                dirName = dirNameIn;
                if (!System.IO.Path.HasExtension(dirNameIn))
                {
                    if (!System.IO.Directory.Exists(dirName))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(dirName);
                        }
                        catch {
                            System.Windows.MessageBox.Show("Nelze vytvorit adresar: " + dirName, "!!! Chyba konfigurace 'UniversalStorage' !!!");
                        }
                    }
                }
            }

            dataValue = dataValueIn;
            if (saveNow)
            {
                // Ulozeni datove hodnoty v XML
                if (dataValue.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataType.Roots)
                {
                    iDataStore.ValueToXml(dirNameIn, UInt16.MaxValue, dataValue, false);
                }
            }
        } 
        #endregion

        #region >> Value
        public override UniversalDataV3.Values.DataValueExtBase Value 
        {
            get
            {
                // Loads on first read only. The setter below just replaces the field and writes
                // nothing, so a new value reaches disk only through Save or Update.
                if (dataValue == null)
                {
                    // Cteni datovy hodnoty
                    dataValue = string.IsNullOrEmpty(fileName) ? iDataStore.Load(dirName, false) : iDataStore.Load(dirName, fileName, false);
                }
                return (dataValue);
            }
            set
            {
                dataValue = value;
            }
        } 
        #endregion

        #region >> Children
        public override uint ChildrenCount()
        {
            string drc = dirName; // Korenovy uzel
            // Tests the field, not Value, so a node whose value is not loaded yet is scanned as a
            // root, in its own directory.
            if ((dataValue != null) && (dataValue.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataType.Roots))
            {
                drc = System.IO.Path.Combine(drc, "Items");
            }
            // UInt32.MaxValue marks the count as not yet computed. Once it is computed, the cached
            // count is returned without scanning the directory again.
            if (childrenCount == UInt32.MaxValue)
            {
                childrenCount = 0;
                childrenNumberMax = 0;

                // Throws if the directory does not exist, for example an Items folder that was
                // never created. Matches include subdirectories as well as files.
                string[] files = System.IO.Directory.GetFileSystemEntries(drc, "V???????.*");
                if ((files != null) && (files.Length > 0))
                {
                    Array.Sort(files);

                    foreach (var item in files)
                    {
                        // Jedine zabrat soubory v XML !!!
                        if (System.IO.Path.HasExtension(item) && (System.IO.Path.GetExtension(item) != ".xml"))
                        {
                            continue;
                        }
                        var fileNameOnly = System.IO.Path.GetFileNameWithoutExtension(item);
                        // Keeps only names that begin with an uppercase V.
                        if (!fileNameOnly.StartsWith("V"))
                        {
                            continue;
                        }
                        // Characters 1 to 7 of the name must form a number, otherwise Parse
                        // throws.
                        UInt32 number = UInt32.Parse(fileNameOnly.Substring(1, 7));
                        if (number > childrenNumberMax)
                        {
                            childrenNumberMax = number;
                        }
                        childrenCount++;
                    }
                    if (childrenCount != 0)
                    {
                        // childrenNumberMax becomes one past the highest number, the next free
                        // one. For example, V0000000.xml and V0000003.xml give a count of 2 and a
                        // maximum of 4. With no matching entries, both stay 0.
                        childrenNumberMax++;
                    }
                }
            }
            return (childrenCount);
        }

        public override UniversalDataV3.Node.DataNodeBase[] GetChildren()
        {
            // Chooses the children folder by the same Items rule as ChildrenCount.
            if ((dataValue != null) && (dataValue.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataType.Roots))
            {
                // NENI korenova polozka
                return (GetChildren(System.IO.Path.Combine(dirName, "Items")));
            }
            else
            {
                return (GetChildren(dirName));
            }
        }

        public override UniversalDataV3.Node.DataNodeBase AddChild(UniversalDataV3.Values.DataValueExtBase dataValueChild, UInt16 index = 0)
        {
            if ((dataValue != null) && (dataValue.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataType.Roots))
            {
                // NENI korenova polozka
                return (IntAddChild(System.IO.Path.Combine(dirName, "Items"), dataValueChild, index));
            }
            else
            {
                return (IntAddChild(dirName, dataValueChild, index));
            }
        }

        public override UniversalDataV3.Node.DataNodeBase AddChild(UniversalDataV3.Values.DataValueExtBase dataValueChild, EnumAddChildType typeIn, UInt16 index = 0)
        {
            if ((dataValue != null) && (dataValue.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataType.Roots))
            {
                // NENI korenova polozka
                return (IntAddChild(System.IO.Path.Combine(dirName, "Items"), dataValueChild, typeIn, index));
            }
            else
            {
                return (IntAddChild(dirName, dataValueChild, typeIn, index));
            }
        }

        public override UniversalDataV3.Node.DataNodeBase CreateChild(EnumAddChildType typeIn)
        {
            // The result does not depend on typeIn; it always comes from CreateChildEmpty().
            return (CreateChildEmpty());
        } 

        public override void RemoveChild(UniversalDataV3.Node.DataNodeBase dataValueChild)
        {
            // Throws InvalidCastException for a child that is not a DataNodeXmlBase. A child with
            // no file name is deleted as a directory, with all its contents. Otherwise only the
            // file named exactly FileName is deleted, with no extension added.
            DataNodeXmlBase child = (DataNodeXmlBase)dataValueChild;

            if (string.IsNullOrEmpty(child.FileName))
            {
                // Smazani adresare
                System.IO.Directory.Delete(((DataNodeXmlBase)dataValueChild).DirName, true);
            }
            else
            {
                // Smazani souboru
                System.IO.File.Delete(System.IO.Path.Combine(child.DirName, child.FileName));
            }
        }

        #endregion

        #region >> Save && Load
        public override void Save()
        {
            if (!System.IO.Directory.Exists(dirName))
            {
                System.IO.Directory.CreateDirectory(dirName);
            }
            iDataStore.Save(dirName, dataValue);
        }

        public override void Load()
        {
            if (!System.IO.Directory.Exists(dirName))
            {
                return;
            }

            // A missing directory keeps the current value. Otherwise the value is replaced by a
            // load that passes true, unlike the false used by the constructors and by Value.
            dataValue = iDataStore.Load(dirName, true);
        }

        public override void Update()
        {
            iDataStore.Update(dirName, fileName, dataValue);
        }

        public override void Delete()
        {
            // Without a file name the whole directory tree is removed. With one, every file in
            // dirName named fileName plus any extension is removed: V0000002 removes both
            // V0000002.xml and V0000002.txt.
            if (string.IsNullOrEmpty(fileName))
            {
                System.IO.Directory.Delete(dirName, true);
            }
            else
            {
                foreach (string file in System.IO.Directory.GetFiles(dirName, fileName + ".*"))
                    System.IO.File.Delete(file);
            }
        } 
        #endregion

        #region >> Events
        /// <summary>
        /// Prerusit akci od uzivatele
        /// </summary>
        public override bool Stop
        {
            get
            {
                // Stop and Step keep their state on iDataStore, not on the node.
                return (iDataStore.StopRequest);
            }
            set
            {
                iDataStore.StopRequest = value;
            }
        }

        /// <summary>
        /// Postup pri provadeni operaci
        /// </summary>
        public override int Step
        {
            get
            {
                return (iDataStore.StepItems);
            }
            set
            {
                iDataStore.StepItems = value;
            }
        }

        public override event UniversalDataV3.DataStore.DelegateEventProgress OnEventProgress
        {
            // Requires iDataStore to be a MainXml. Any other store throws InvalidCastException
            // when a handler is added or removed.
            add { ((UniversalXmlV3.Main.MainXml)iDataStore).delegateEventProgress += value; }  
            remove { ((UniversalXmlV3.Main.MainXml)iDataStore).delegateEventProgress -= value; } 
        } 
        #endregion

        #region Number of Items
        public override int Items
        {
            get 
            {
                // Uses the same cast. The number comes from MainXml.Items for this node's
                // directory, not from ChildrenCount.
                return (((UniversalXmlV3.Main.MainXml)iDataStore).Items(dirName));
            }
        } 
        #endregion
    }
}
