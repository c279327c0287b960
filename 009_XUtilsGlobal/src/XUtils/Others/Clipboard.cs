using System.Collections.Specialized;

namespace XUtils.Others
{
    public static class Clipboard
    {
        // the file into the clipboard (as a file drop list, to paste it in Explorer, e-mail…)
        public static void StoreFile(string path)
        {
            System.Windows.Clipboard.SetFileDropList(new StringCollection { System.IO.Path.GetFullPath(path) });
        }
    }
}
