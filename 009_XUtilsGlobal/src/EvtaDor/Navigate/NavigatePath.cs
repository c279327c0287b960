/*
 * Wraps a Windows Forms FolderBrowserDialog with a settable start folder, description text and
 * new-folder button flag. Select shows the dialog with these settings and writes the chosen path
 * back into DirPath.
 */
using System;
using System.Windows.Forms;

namespace EvtaDor.Navigate
{
    public class NavigatePath
    {
        string dirPath = String.Empty;

        public string DirPath
        {
            get { return dirPath; }
            set { dirPath = value; }
        }

        string headerText = "Folder Browser";

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        bool newFolderButtonEnable = false;

        public bool NewFolderButtonEnable
        {
            get { return newFolderButtonEnable; }
            set { newFolderButtonEnable = value; }
        }

        public DialogResult Select()
        {
            var folderDlg = new FolderBrowserDialog();
            folderDlg.ShowNewFolderButton = newFolderButtonEnable;
            folderDlg.Description = headerText;
            folderDlg.SelectedPath = dirPath;
            var result = folderDlg.ShowDialog();
            // The path is copied back even after Cancel, so callers should check the returned
            // DialogResult before using DirPath.
            dirPath = folderDlg.SelectedPath;

            return result;
        }
    }
}
