/*
 * Names a button slot of a reusable dialog, primary to third, or None.
 */
namespace WPFSharedFiles.Dialogs
{
    public enum ReusableDialogButtonType
    {
        None,
        PrimaryButton,
        SecondaryButton,
        ThirdButton
    }
}
