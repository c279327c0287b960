/*
 * Reads and writes application files under one local directory that the constructor resolves
 * against the program directory. Each file operation builds its full path with
 * GetTotalStringPathAndFileName, so callers pass only the relative directory and the file name.
 * Text is read as UTF-8. Text writes are turned into UTF-8 bytes and handed to the binary writer.
 * XML objects are read by loading the text first and passing it to XmlSerialization.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using EvtaDor.FileStorage;
using XUtils.Xml;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Soubory aplikace v lokalnim adresari (AppFilesDataPath neni adresa serveru): cesta = adresar\path\name
    /// Program soubory jen cte, zapisuje a otvira podle cesty; ostatni operace IFileStorage nepouziva.
    /// </summary>
    public class FileStorageLocal : IFileStorage
    {
        readonly string root;

        public FileStorageLocal(string root)
        {
            // A relative root such as Data becomes BaseDirectory\Data. A rooted root replaces the
            // program directory, because Path.Combine keeps a rooted second part as it is. A null
            // root makes the program directory itself the root.
            this.root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root ?? string.Empty);
        }

        public string GetDirFilePath(string path, string name = null)
        {
            // Null parts count as empty: (Tasks, null) gives Tasks and (null, a.xml) gives a.xml.
            return Path.Combine(path ?? string.Empty, name ?? string.Empty);
        }

        public string GetTotalStringPathAndFileName(string path, string name)
        {
            return Path.Combine(root, GetDirFilePath(path, name));
        }

        public Task<string> LoadFileAsText(string path, string name)
        {
            // The read is synchronous and only wrapped in a finished task, so a missing file
            // throws at the call itself rather than inside the returned task.
            return Task.FromResult(File.ReadAllText(GetTotalStringPathAndFileName(path, name), Encoding.UTF8));
        }

        public async Task<T> LoadFileAsXmlClass<T>(string path, string name) where T : class, new()
        {
            return XmlSerialization.XmlStringToClass<T>(await LoadFileAsText(path, name));
        }

        public Task StoreFileAsBinary(string path, string name, byte[] data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            string fileName = GetTotalStringPathAndFileName(path, name);
            // Missing directories are created first, so writing into a new subfolder does not
            // fail.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // Create truncates an existing file. With apend set, the bytes are added at its end,
            // and the file is created if it does not exist.
            using (FileStream stream = new FileStream(fileName, apend ? FileMode.Append : FileMode.Create))
            {
                stream.Write(data, 0, data.Length);
            }
            return Task.FromResult(0);
        }

        public Task StoreFileAsText(string path, string name, string data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            // A null string is written as zero bytes, which gives an empty file or appends
            // nothing.
            return StoreFileAsBinary(path, name, Encoding.UTF8.GetBytes(data ?? string.Empty), apend, parms);
        }

        #region // nepouzivane operace --------------------------------------------------------------------

        /// <summary>
        /// Every member of this region throws NotSupportedException, so only the path, read and
        /// store members above may be called on this storage.
        /// </summary>
        public Task<string> ActionSpecial(EnumServerAction action)
        {
            throw new NotSupportedException();
        }

        public Uri GetTotalUriPathAndFileName(string path, string name)
        {
            throw new NotSupportedException();
        }

        public Task<string[]> GetDirNames(string path, string filter)
        {
            throw new NotSupportedException();
        }

        public Task<string[]> GetFileNames(string path, string filter)
        {
            throw new NotSupportedException();
        }

        public Task<byte[]> LoadFileAsBinary(string path, string name)
        {
            throw new NotSupportedException();
        }

        public Task<byte[][]> LoadFilesAsBinary(string path, string[] name)
        {
            throw new NotSupportedException();
        }

        public Task<string[]> LoadFilesAsText(string[] files)
        {
            throw new NotSupportedException();
        }

        public Task StoreFileAsXmlClass<T>(string path, string name, T data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None) where T : class, new()
        {
            throw new NotSupportedException();
        }

        public Task CreateDir(string path, string name)
        {
            throw new NotSupportedException();
        }

        public Task DeleteFile(string path, string name)
        {
            throw new NotSupportedException();
        }

        public Task DeleteDir(string path)
        {
            throw new NotSupportedException();
        }

        public Task<string> RequestData(string data)
        {
            throw new NotSupportedException("RequestData: lokalni soubory nemaji server");
        }

        #endregion
    }
}
