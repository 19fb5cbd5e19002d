/*
 * dpiType values for GetDpiForMonitor: effective (the default), angular or raw DPI.
 */
namespace WPFSharedFiles.DpiAware
{
    public enum MonitorDpiType : int
    {
        MDT_DEFAULT = 0,
        MDT_ANGULAR_DPI = 0x1,
        MDT_RAW_DPI = 0x2,
    }
}
