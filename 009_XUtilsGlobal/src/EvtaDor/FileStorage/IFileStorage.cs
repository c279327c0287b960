/*
 * Asynchronous file storage contract and its enums: server actions, request parameter names,
 * result status and extra store options. Locations are given as a directory path plus a file name.
 * The contract offers listing, loading as bytes, text or an XML class, and storing with optional
 * append. It also creates and deletes directories, deletes files, sends raw request text, and
 * builds full path strings or URIs.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using EvtaDor.Security;

namespace EvtaDor.FileStorage
{
    public enum EnumServerAction
    {

        None,

        GetDateTime, ListOfFiles, FileCreate, FileDataStore, FileDataAppend, FileDataLoad, ListOfDirectories, FileDelete, Request,

    }

    public enum EnumActionParams
    {
        Password, Action, Directory, FileName, Data, OtherParams
    }

    public enum EnumStatus
    {
        /// <summary>
        /// OK, Failed and Error take separate bits 1, 2 and 4, so they can also be tested as flags.
        /// </summary>
        None, OK = 1, Failed = 2, Error = 4,
    }


    public enum EnumOtherParams
    {

        None,

        /// <summary>
        /// Default and TimeFile get 1 and 2 by position, then TimeItem is set to 4, so all three
        /// are distinct values.
        /// </summary>
        Default, TimeFile, TimeItem = 4,

    }

    public interface IFileStorage
    {
        


        Task<string> ActionSpecial(EnumServerAction action);

        string GetDirFilePath(string path, string name = null);

        Task<string[]> GetDirNames(string path, string filter);

        Task<string[]> GetFileNames(string path, string filter);

        Task<byte[]> LoadFileAsBinary(string path, string name);

        Task<byte[][]> LoadFilesAsBinary(string path, string[] name);
        
        Task<string> LoadFileAsText(string path, string name);

        Task<string[]> LoadFilesAsText(string[] files);
        
        /// <summary>
        /// The class and new() constraints let an implementation create T, for example when
        /// deserializing XML.
        /// </summary>
        Task<T> LoadFileAsXmlClass<T>(string path, string name)
            where T : class, new();

        Task StoreFileAsBinary(string path, string name, byte[] data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None);
        
        Task StoreFileAsText(string path, string name, string data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None);
        
        Task StoreFileAsXmlClass<T>(string path, string name, T data, bool apend = false, EnumOtherParams parms = EnumOtherParams.None)
            where T : class, new();

        Task CreateDir(string path, string name);
        
        Task DeleteFile(string path, string name);
        
        Task DeleteDir(string path);


        Task<string> RequestData(string data);
        string GetTotalStringPathAndFileName(string path, string name);
        Uri GetTotalUriPathAndFileName(string path, string name);

    }
}
