/*
 * File-open dialog abstraction that adds a multiple-file selection switch, read through FileNames.
 */
namespace WPFSharedFiles.Dialogs
{
    public interface IOpenFileDialogWrapper : IFileDialogWrapper
    {
        bool Multiselect { get; set; }
    }
}
