using System.IO;
using XUtils.DirsAndFiles;
using XUtils.Xml;

namespace XUtils.Setup
{
    // Setup stored as an XML file: <location dir>\<InPath>\<FilePath>\<FileName>.xml
    public abstract class SetupWrapper
    {
        public string FileName { get; set; } = "Setup";
        public string FilePath { get; set; } = string.Empty;        // folder, a rooted one replaces the location
        public string InPath { get; set; } = string.Empty;          // sub folder of the location
        public SpecialDirs.EnumLocationType LocationType { get; set; } = SpecialDirs.EnumLocationType.Data;
        public bool IsLoaded { get; set; }

        protected SetupWrapper(bool isExeVersion)       // isExeVersion: setup of the desktop (exe) application
        {
        }

        protected string FullFileName
        {
            get
            {
                return Path.Combine(SpecialDirs.GetDirectory(LocationType), InPath ?? string.Empty, FilePath ?? string.Empty, FileName + ".xml");
            }
        }

        public abstract void Save(XmlSerialization.EnumParams p = XmlSerialization.EnumParams.None);
    }

    public class SetupWrapper<T> : SetupWrapper where T : class, new()
    {
        public T Items { get; set; } = new T();

        public SetupWrapper(bool isExeVersion) : base(isExeVersion)
        {
        }

        // loads the file into Items, when missing (or unreadable, or forced) creates the default and saves it
        public void LoadOrCreate(bool forceToCreate = false)
        {
            string fileName = FullFileName;
            if (!forceToCreate && File.Exists(fileName))
            {
                try
                {
                    Items = XmlSerialization.XmlFileToClass<T>(fileName);
                    IsLoaded = true;
                    return;
                }
                catch
                {
                }
            }
            Items = new T();
            Save();
            IsLoaded = true;
        }

        public override void Save(XmlSerialization.EnumParams p = XmlSerialization.EnumParams.None)
        {
            string fileName = FullFileName;
            Dirs.CreateIfNotExist(Path.GetDirectoryName(fileName));
            XmlSerialization.ClassToXmlFile(Items, fileName, p);
        }
    }
}
