/*
 * MonitorFromPoint fallback when the point lies on no monitor: null, primary or nearest.
 */
namespace WPFSharedFiles.DpiAware
{
    public enum MonitorOptions : int
    {
        MONITOR_DEFAULTTONULL = 0,
        MONITOR_DEFAULTTOPRIMARY = 1,
        MONITOR_DEFAULTTONEAREST = 2,
    }
}
