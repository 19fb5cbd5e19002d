/*
 * States of a shortcut entry: unassigned, waiting for a key press, or assigned.
 */
namespace WPFSharedFiles.Shortcuts
{
    public enum ShortcutInputStatus
    {
        Unassigned,
        AwaitingInput,
        Assigned,
    }
}
