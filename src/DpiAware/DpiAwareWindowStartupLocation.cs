/*
 * Startup placement choice: leave the window alone, or center it on a screen.
 */
namespace WPFSharedFiles.DpiAware
{
    public enum DpiAwareWindowStartupLocation
    {
        DoNothing,
        CenterScreen
    }
}
