/*
 * Replaceable seam over the Win32 window, DPI, cursor and monitor calls, together with the
 * sequential-layout structs those calls fill in.
 */
using System;
using System.Runtime.InteropServices;

namespace WPFSharedFiles.DpiAware
{
    public interface INativeMethodsWrapper
    {
        bool GetWindowRect(IntPtr hwnd, out RECT rect);
        uint GetDpiForWindow(IntPtr hwnd);
        int GetDpiForMonitor(IntPtr hMonitor, int dpiType, out uint dpiX, out uint dpiY);
        bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, int flags);
        bool GetCursorPos(out POINT point);
        IntPtr MonitorFromPoint(POINT point, MonitorOptions flags);
        bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MONITORINFO
    {
        /// <summary>
        /// As Win32 GetMonitorInfo requires, cbSize must hold the struct's size before the call, or
        /// the call fails.
        /// </summary>
        public int cbSize;
        public RECT rcMonitor;
        public RECT rcWork;
        public int dwFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>
        /// Derived from the edges, for example Left 100 and Right 900 give Width 800; Win32 right
        /// and bottom edges are exclusive.
        /// </summary>
        public int Width => Right - Left;
        public int Height => Bottom - Top;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }
}
