/*
 * Contract to center a window, by handle, on the screen holding the mouse.
 */
using System;

namespace WPFSharedFiles.DpiAware
{
    public interface IWindowPositioner
    {
        bool CenterWindowOnScreenWithMouse(IntPtr hwnd);
    }
}
