using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using EvtaDor.FileStorage;
using XUtils.Xml;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Soubory aplikace v lokalnim adresari (AppFilesDataPath neni adresa serveru): cesta = adresar\path\name
    /// </summary>
    public class FileStorageLocal : IFileStorage
    {
        public string Root { get; }

        public FileStorageLocal(string root)
        {
            Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root ?? string.Empty);
        }

        public Task<string> ActionSpecial(EnumServerAction action)
        {
            return Task.FromResult(action == EnumServerAction.GetDateTime ? DateTime.Now.ToString("s") : string.Empty);
        }

        public string GetDirFilePath(string path, string name = null)
        {
            return Path.Combine(path ?? string.Empty, name ?? string.Empty);
        }

        public string GetTotalStringPathAndFileName(string path, string name)
        {
            return Path.Combine(Root, GetDirFilePath(path, name));
        }

        public Uri GetTotalUriPathAndFileName(string path, string name)
        {
            return new Uri(Path.GetFullPath(GetTotalStringPathAndFileName(path, name)));
        }

        public Task<string[]> GetDirNames(string path, string filter)
        {
            return Task.FromResult(Directory.GetDirectories(GetTotalStringPathAndFileName(path, null), string.IsNullOrEmpty(filter) ? "*" : filter).Select(Path.GetFileName).ToArray());
        }

        public Task<string[]> GetFileNames(string path, string filter)
        {
            return Task.FromResult(Directory.GetFiles(GetTotalStringPathAndFileName(path, null), string.IsNullOrEmpty(filter) ? "*" : filter).Select(Path.GetFileName).ToArray());
        }

        public Task<byte[]> LoadFileAsBinary(string path, string name)
        {
            return Task.FromResult(File.ReadAllBytes(GetTotalStringPathAndFileName(path, name)));
        }

        public Task<byte[][]> LoadFilesAsBinary(string path, string[] name)
        {
            return Task.FromResult(name.Select(item => File.ReadAllBytes(GetTotalStringPathAndFileName(path, item))).ToArray());
        }

        public Task<string> LoadFileAsText(string path, string name)
        {
            return Task.FromResult(File.ReadAllText(GetTotalStringPathAndFileName(path, name), Encoding.UTF8));
        }

        /// <summary>
        /// Soubory jako "adresar/jmeno"
        /// </summary>
        public Task<string[]> LoadFilesAsText(string[] files)
        {
            return Task.FromResult(files.Select(item => File.ReadAllText(GetTotalStringPathAndFileName(item, null), Encoding.UTF8)).ToArray());
        }

        public async Task<T> LoadFileAsXmlClass<T>(string path, string name) where T : class, new()
        {
            return XmlSerialization.XmlStringToClass<T>(await LoadFileAsText(path, name));
        }

        public Task StoreFileAsBinary(string path, string name, byte[] data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            string fileName = GetTotalStringPathAndFileName(path, name);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (FileStream stream = new FileStream(fileName, apend ? FileMode.Append : FileMode.Create))
            {
                stream.Write(data, 0, data.Length);
            }
            return Task.FromResult(0);
        }

        public Task StoreFileAsText(string path, string name, string data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            return StoreFileAsBinary(path, name, Encoding.UTF8.GetBytes(data ?? string.Empty), apend, parms);
        }

        public Task StoreFileAsXmlClass<T>(string path, string name, T data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None) where T : class, new()
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(stringWriter, data);
                return StoreFileAsText(path, name, stringWriter.ToString(), apend, parms);
            }
        }

        public Task CreateDir(string path, string name)
        {
            Directory.CreateDirectory(GetTotalStringPathAndFileName(path, name));
            return Task.FromResult(0);
        }

        public Task DeleteFile(string path, string name)
        {
            File.Delete(GetTotalStringPathAndFileName(path, name));
            return Task.FromResult(0);
        }

        public Task DeleteDir(string path)
        {
            Directory.Delete(GetTotalStringPathAndFileName(path, null), true);
            return Task.FromResult(0);
        }

        public Task<string> RequestData(string data)
        {
            throw new NotSupportedException("RequestData: lokalni soubory nemaji server");
        }
    }
}
