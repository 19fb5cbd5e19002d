/*
 * Implements INativeMethodsWrapper by passing each call unchanged to the matching NativeMethods
 * function and returning its result and out values as they come. Code written against the
 * interface can therefore be given another implementation. The class holds no state and adds no
 * checks of its own.
 */
using System;

namespace WPFSharedFiles.DpiAware
{
    public class NativeMethodsWrapper : INativeMethodsWrapper
    {
        public bool GetCursorPos(out POINT point) => NativeMethods.GetCursorPos(out point);
        public int GetDpiForMonitor(IntPtr hMonitor, int dpiType, out uint dpiX, out uint dpiY) => NativeMethods.GetDpiForMonitor(hMonitor, dpiType, out dpiX, out dpiY);
        public uint GetDpiForWindow(IntPtr hwnd) => NativeMethods.GetDpiForWindow(hwnd);
        public bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi) => NativeMethods.GetMonitorInfo(hMonitor, ref lpmi);
        public bool GetWindowRect(IntPtr hwnd, out RECT rect) => NativeMethods.GetWindowRect(hwnd, out rect);
        public IntPtr MonitorFromPoint(POINT point, MonitorOptions flags) => NativeMethods.MonitorFromPoint(point, flags);
        /// <summary>
        /// hwndInsertAfter takes a handle such as those in HwndInsertAfter, and flags is passed
        /// through as a plain int.
        /// </summary>
        public bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, int flags)
            => NativeMethods.SetWindowPos(hwnd, hwndInsertAfter, x, y, width, height, flags);
    }
}
