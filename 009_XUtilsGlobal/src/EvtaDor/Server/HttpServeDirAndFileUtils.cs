/*
 * Implements IFileStorage over an HTTP file service. Each operation becomes one form-encoded POST
 * carrying a password, an action name, a forward-slash directory, a file name, Base64 data and
 * extra parameters, and the raw response body is the result. ServerAction is the one place that
 * talks to the network. The text, list, XML and multi-file methods are thin layers that decode its
 * bytes, while GetFiles and FileLoadAsText wrap the tasks for callback-style callers. The service
 * address and password can come from environment variables read at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using EvtaDor.FileStorage;
using XUtils.Xml;

namespace EvtaDor.Server
{
    /// <summary>
    /// Client of the directory and file web service (ServerDirAndFileUtilsV2.php): POST of the fields EnumActionParams,
    /// Data as Base64, the answer is the text or the data of the file (HTTP 200 = OK, 4xx = Failed, others = Error)
    /// The setting (environment variable) FILESERVICE_URL replaces the address given to the constructor,
    /// FILESERVICE_PASS gives the password unless one is set
    /// </summary>
    public class HttpServeDirAndFileUtils : EvtaDor.FileStorage.IFileStorage
    {
        public enum EnumStorageLocation { Web, HttpServerUserFromPc }

        public const string UrlSettingName = "FILESERVICE_URL";

        public const string PassSettingName = "FILESERVICE_PASS";

        /// <summary>
        /// One HttpClient is shared by all instances so connections are reused rather than opened
        /// for each request.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        public HttpServeDirAndFileUtils(EnumStorageLocation location, string url)
        {
            string urlSetting = Environment.GetEnvironmentVariable(UrlSettingName);
            // A blank or missing FILESERVICE_URL keeps the url argument.
            Url = !string.IsNullOrWhiteSpace(urlSetting) ? urlSetting : url;
        }

        public string Url { get; }

        /// <summary>
        /// Read once per instance at construction; a missing variable gives an empty password, and
        /// a later assignment replaces it.
        /// </summary>
        public string Pass { get; set; } = Environment.GetEnvironmentVariable(PassSettingName) ?? string.Empty;

        /// <summary>
        /// Callbacks (GetFiles, FileLoadAsText) called on the UI Dispatcher
        /// </summary>
        public bool EventOnUIDispatcher { get; set; }

        #region Callbacks

        public void GetFiles(string path, Action<EnumStatus, string[], object> callback, string filter)
        {
            // Starts the request and returns at once; the callback fires later from Answer.
            Answer(GetFileNames(path, filter), callback);
        }

        public void FileLoadAsText(string path, string name, Action<EnumStatus, string, object> callback)
        {
            Answer(LoadFileAsText(path, name), callback);
        }

        /// <summary>
        /// The answer of the service to the callback (Failed when the service refuses the action, Error when it can't be asked)
        /// </summary>
        private async void Answer<T>(Task<T> action, Action<EnumStatus, T, object> callback)
        {
            // Status starts as OK and data as default, so a failed request reports Failed or Error
            // together with default data.
            EnumStatus status = EnumStatus.OK;
            T data = default(T);
            try
            {
                data = await action;
            }
            catch (HttpRequestException)
            {
                // HttpRequestException comes from a 4xx answer in ServerAction, and also from
                // HttpClient when a request cannot be sent. Every other exception, including the
                // WebException for other status codes, becomes Error.
                status = EnumStatus.Failed;
            }
            catch
            {
                status = EnumStatus.Error;
            }
            // Without a captured UI context this continuation runs on a pool thread;
            // EventOnUIDispatcher posts the callback to the WPF dispatcher instead.
            if (EventOnUIDispatcher)
                CallbackOnDispatcher(() => callback(status, data, null));
            else
                callback(status, data, null);
        }

        private static void CallbackOnDispatcher(Action action)
        {
            // Outside a WPF application there is no dispatcher, so the callback runs directly on
            // the current thread.
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Dispatcher.BeginInvoke(action);
            else
                action();
        }

        #endregion Callbacks

        #region Service

        /// <summary>
        /// One action of the service, the answer as bytes (HttpRequestException when the service refuses it)
        /// </summary>
        private async Task<byte[]> ServerAction(EnumServerAction action, string path = null, string name = null, byte[] data = null, EnumOtherParams otherParams = EnumOtherParams.None)
        {
            // All six fields are sent for every action, empty when unused, so the service always
            // sees the same keys.
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { EnumActionParams.Password.ToString(), Pass ?? string.Empty },
                { EnumActionParams.Action.ToString(), action.ToString() },
                { EnumActionParams.Directory.ToString(), GetDirFilePath(path) }, // the framework gives Windows paths
                { EnumActionParams.FileName.ToString(), name ?? string.Empty },
                { EnumActionParams.Data.ToString(), data != null ? Convert.ToBase64String(data) : string.Empty },
                { EnumActionParams.OtherParams.ToString(), otherParams.ToString() },
            };

            using (HttpResponseMessage response = await httpClient.PostAsync(Url, new FormUrlEncodedContent(fields)).ConfigureAwait(false))
            {
                // The body is read before the status check so an error message can include the
                // service's own text.
                byte[] answer = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    string message = action + " " + GetDirFilePath(path, name) + ": " + (int)response.StatusCode + " " + Encoding.UTF8.GetString(answer);
                    // Only 4xx becomes HttpRequestException: e.g. 404 ends as Failed in Answer,
                    // while 500 raises WebException and ends as Error.
                    if ((int)response.StatusCode >= 400 && (int)response.StatusCode < 500)
                        throw new HttpRequestException(message);
                    throw new WebException(message);
                }
                return answer;
            }
        }

        private async Task<string> ActionAsText(EnumServerAction action, string path = null, string name = null, byte[] data = null)
        {
            // The service's answer is decoded as UTF-8 text.
            return Encoding.UTF8.GetString(await ServerAction(action, path, name, data).ConfigureAwait(false));
        }

        private static string[] Lines(string text)
        {
            // Splits on CR and LF and drops empty entries, so CRLF, LF and blank lines all yield
            // just the names; an empty body gives an empty array.
            return text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion Service

        #region IFileStorage

        public Task<string> ActionSpecial(EnumServerAction action)
        {
            return ActionAsText(action);
        }

        public string GetDirFilePath(string path, string name = null)
        {
            // Backslashes become slashes and trailing slashes are dropped: e.g. ("a\b\", "f.txt")
            // gives "a/b/f.txt", (null, "f.txt") gives "f.txt", and ("a/", null) gives "a".
            string dir = (path ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            if (string.IsNullOrEmpty(name))
                return dir;
            return string.IsNullOrEmpty(dir) ? name : dir + "/" + name;
        }

        public async Task<string[]> GetDirNames(string path, string filter)
        {
            // The filter travels in the FileName field.
            return Lines(await ActionAsText(EnumServerAction.ListOfDirectories, path, filter).ConfigureAwait(false));
        }

        public async Task<string[]> GetFileNames(string path, string filter)
        {
            return Lines(await ActionAsText(EnumServerAction.ListOfFiles, path, filter).ConfigureAwait(false));
        }

        public Task<byte[]> LoadFileAsBinary(string path, string name)
        {
            return ServerAction(EnumServerAction.FileDataLoad, path, name);
        }

        public async Task<byte[][]> LoadFilesAsBinary(string path, string[] name)
        {
            byte[][] datas = new byte[name.Length][];
            // Files are fetched one after another; a failing request ends the whole call with its
            // exception.
            for (int i = 0; i < name.Length; i++)
                datas[i] = await LoadFileAsBinary(path, name[i]).ConfigureAwait(false);
            return datas;
        }

        public Task<string> LoadFileAsText(string path, string name)
        {
            return ActionAsText(EnumServerAction.FileDataLoad, path, name);
        }

        /// <summary>
        /// Files as "directory/name"
        /// </summary>
        public async Task<string[]> LoadFilesAsText(string[] files)
        {
            string[] datas = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                // Splits at the last slash: "d/e/f.txt" loads f.txt from "d/e". A name with no
                // slash gets an empty directory, because pos is -1 and Substring(0) returns the
                // whole name.
                string file = files[i].Replace('\\', '/');
                int pos = file.LastIndexOf('/');
                datas[i] = await LoadFileAsText(pos < 0 ? string.Empty : file.Substring(0, pos), file.Substring(pos + 1)).ConfigureAwait(false);
            }
            return datas;
        }

        public async Task<T> LoadFileAsXmlClass<T>(string path, string name) where T : class, new()
        {
            return XmlSerialization.XmlStringToClass<T>(await LoadFileAsText(path, name).ConfigureAwait(false));
        }

        public Task StoreFileAsBinary(string path, string name, byte[] data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            // apend chooses FileDataAppend over FileDataStore; parms is passed through unchanged
            // as OtherParams.
            return ServerAction(apend ? EnumServerAction.FileDataAppend : EnumServerAction.FileDataStore, path, name, data, parms);
        }

        public Task StoreFileAsText(string path, string name, string data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
        {
            return StoreFileAsBinary(path, name, Encoding.UTF8.GetBytes(data ?? string.Empty), apend, parms);
        }

        public Task StoreFileAsXmlClass<T>(string path, string name, T data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None) where T : class, new()
        {
            // The object is serialized to an XML string first, then stored as UTF-8 text.
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
                return StoreFileAsText(path, name, writer.ToString(), apend, parms);
            }
        }

        /// <summary>
        /// FileCreate without a file name creates the directory
        /// </summary>
        public Task CreateDir(string path, string name)
        {
            // Path and name are joined into the Directory field, so e.g. ("a", "b") asks for the
            // directory "a/b".
            return ServerAction(EnumServerAction.FileCreate, GetDirFilePath(path, name));
        }

        public Task DeleteFile(string path, string name)
        {
            return ServerAction(EnumServerAction.FileDelete, path, name);
        }

        /// <summary>
        /// FileDelete without a file name deletes the directory
        /// </summary>
        public Task DeleteDir(string path)
        {
            return ServerAction(EnumServerAction.FileDelete, path);
        }

        public Task<string> RequestData(string data)
        {
            return ActionAsText(EnumServerAction.Request, null, null, Encoding.UTF8.GetBytes(data ?? string.Empty));
        }

        /// <summary>
        /// Address of the file on the web (the directory of the service + path + name)
        /// </summary>
        public string GetTotalStringPathAndFileName(string path, string name)
        {
            // For an address ending in .php, everything after the last slash is cut off; otherwise
            // exactly one trailing slash is ensured. E.g. a service at ".../s/svc.php" with ("d",
            // "f") gives ".../s/d/f".
            string url = Url.EndsWith(".php", StringComparison.OrdinalIgnoreCase) ? Url.Substring(0, Url.LastIndexOf('/') + 1) : Url.TrimEnd('/') + "/";
            return url + GetDirFilePath(path, name);
        }

        public Uri GetTotalUriPathAndFileName(string path, string name)
        {
            return new Uri(GetTotalStringPathAndFileName(path, name));
        }

        #endregion IFileStorage
    }
}
