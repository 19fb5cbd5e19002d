/*
 * Named handle values passed as the insert-after argument of SetWindowPos to place a window in the
 * z-order.
 */
using System;

namespace WPFSharedFiles.DpiAware
{
    public static class HwndInsertAfter
    {
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        public static readonly IntPtr HWND_TOP = new IntPtr(0);
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
    }
}
