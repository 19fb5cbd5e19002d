/*
 * Abstraction over a file dialog: set filter, title and file name, show it with or without an
 * owner window, and read back the chosen files. InitialDirectory is read-only and is set through
 * SetInitialDirectory.
 */
using SystemInterface.IO;

namespace WPFSharedFiles.Dialogs
{
    public interface IFileDialogWrapper
    {
        string FileName { get; set; }
        string[] FileNames { get; }
        string Filter { get; set; }
        int FilterIndex { get; set; }
        string Title { get; set; }
        void CreateFileDialog();
        void ResetFileDialog();
        bool ShowDialog();
        bool ShowDialog(System.Windows.Window window);
        string InitialDirectory { get; }
        void SetInitialDirectory(IPath pathWrap, IDirectory directoryWrap, string directoryPath);
    }
}
