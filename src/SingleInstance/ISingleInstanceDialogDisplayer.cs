/*
 * Shows a message when the first running instance cannot be reached.
 */
namespace WPFSharedFiles.SingleInstance
{
    public interface ISingleInstanceDialogDisplayer
    {
        void ShowUnableToCommunicateWithFirstInstanceMessage();
    }
}
