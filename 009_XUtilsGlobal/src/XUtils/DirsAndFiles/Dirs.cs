using System.IO;

namespace XUtils.DirsAndFiles
{
    public static class Dirs
    {
        // creates the directory (and its parents) when missing, returns it
        public static string CreateIfNotExist(string dir)
        {
            if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
            return dir;
        }
    }
}
