/*
 * Marks a file dialog wrapper as the save kind, adding no members.
 */
namespace WPFSharedFiles.Dialogs
{
    public interface ISaveFileDialogWrapper : IFileDialogWrapper
    {
    }
}
