// Stand-in for the maker's Win32 interop library (can't be had): the user32 key-name imports
// that ShortcutHelper calls. They run on Windows only.
using System.Runtime.InteropServices;
using System.Text;

namespace ObsaDex.Win32
{
    public static class User32
    {
        [DllImport("user32.dll")]
        public static extern uint MapVirtualKeyW(uint uCode, uint uMapType);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetKeyNameTextW(uint lParam, StringBuilder lpString, int cchSize);
    }
}
