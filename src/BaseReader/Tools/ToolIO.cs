/*
 * Wraps Windows Explorer launches and a folder picker built on the file-open dialog. The two
 * Explorer methods throw when their target does not exist, instead of starting Explorer.
 */
using System;
using System.IO;
using System.Diagnostics;


namespace BaseReader.Tools
{
    public static class ToolIO
    {
        #region Public methods
        public static void OpenDirectory(string _DirectoryPath)
        {
            if (String.IsNullOrEmpty(_DirectoryPath) || !Directory.Exists(_DirectoryPath))
                throw new Exception("Unable to open folder: " + _DirectoryPath);

            Process.Start("explorer.exe", _DirectoryPath);
        }

        /// <summary>
        /// Opens Explorer on the file's folder with the file selected; forward slashes become
        /// backslashes, and the path is quoted so spaces survive.
        /// </summary>
        public static void OpenDirectoryAndSelectFile(string _FilePath)
        {
            if (String.IsNullOrEmpty(_FilePath) || !File.Exists(_FilePath))
                throw new Exception("Unable to find file: " + _FilePath);

            Process.Start("explorer.exe", "/select, \"" + _FilePath.Replace("/", "\\") + "\"");
        }

        /// <summary>
        /// Returns a folder chosen through an OpenFileDialog whose filter lists only *.FOLDER names
        /// and whose name box is prefilled with a placeholder; returns null on cancel.
        /// </summary>
        public static string OpenFolderDialog(string _DefaultFolder)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

            dialog.CheckFileExists = false;
            dialog.CheckPathExists = true;
            dialog.Multiselect = false;
            dialog.InitialDirectory = String.IsNullOrEmpty(_DefaultFolder) || !Directory.Exists(_DefaultFolder) ? String.Empty : _DefaultFolder;
            dialog.FileName = "(Get Folder)";
            dialog.Filter = "Folders only|*.FOLDER";


            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // Accepting the placeholder returns the folder the dialog is showing. A name typed
                // as X.FOLDER returns the subfolder X; for example, C:\Data\Logs.FOLDER gives
                // C:\Data\Logs.
                if (dialog.FileName.EndsWith("(Get Folder).FOLDER", StringComparison.Ordinal))
                    return Path.GetDirectoryName(dialog.FileName);

                if (dialog.FileName.EndsWith(".FOLDER", StringComparison.Ordinal))
                    return Path.Combine(Path.GetDirectoryName(dialog.FileName), Path.GetFileNameWithoutExtension(dialog.FileName));
            }

            return null;
        }
        #endregion
    }
}
