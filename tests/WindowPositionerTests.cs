/*
 * Tests how WindowPositioner centres a window on the monitor under the mouse cursor, using a fake
 * native layer in place of Win32 calls. The fake reports an 800 by 600 window rect at 96 dpi and a
 * cursor at (2000, 500). It returns monitor handle 7, whose work area spans x 1920 to 3840 and y 0
 * to 1040, at 144 dpi, and it records the last SetWindowPos call. Public fields let a test switch
 * the window-rect lookup or the monitor dpi call to failure.
 */
using System;
using WPFSharedFiles.DpiAware;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class WindowPositionerTests
    {
        private class FakeNativeMethods : INativeMethodsWrapper
        {
            /// <summary>
            /// These are fields so that a test's object initializer can turn individual native
            /// calls into failures.
            /// </summary>
            public bool WindowRectFound = true;
            public int DpiForMonitorResult;
            /// <summary>
            /// This stays null until SetWindowPos runs, which is how the tests detect that the
            /// window was not moved.
            /// </summary>
            public int[] SetWindowPosArgs;

            public bool GetWindowRect(IntPtr hwnd, out RECT rect)
            {
                rect = new RECT { Left = 10, Top = 20, Right = 810, Bottom = 620 };
                return WindowRectFound;
            }

            public uint GetDpiForWindow(IntPtr hwnd) => 96;

            public int GetDpiForMonitor(IntPtr hMonitor, int dpiType, out uint dpiX, out uint dpiY)
            {
                dpiX = dpiY = 144;
                return DpiForMonitorResult;
            }

            public bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, int flags)
            {
                SetWindowPosArgs = new[] { x, y, width, height, flags };
                return true;
            }

            public bool GetCursorPos(out POINT point)
            {
                point = new POINT { X = 2000, Y = 500 };
                return true;
            }

            public IntPtr MonitorFromPoint(POINT point, MonitorOptions flags) => new IntPtr(7);

            public bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi)
            {
                lpmi.rcWork = new RECT { Left = 1920, Top = 0, Right = 3840, Bottom = 1040 };
                // The call succeeds only for the handle that MonitorFromPoint returns and only
                // when cbSize has been set, so the positioner must pass that handle and initialise
                // the struct size.
                return hMonitor == new IntPtr(7) && lpmi.cbSize > 0;
            }
        }

        [Fact]
        public void CentersTheWindowScaledToTheMonitorDpiInTheWorkArea()
        {
            var native = new FakeNativeMethods();

            Assert.True(new WindowPositioner(native).CenterWindowOnScreenWithMouse(new IntPtr(1)));

            // 800 x 600 at 96 dpi is 1200 x 900 at 144 dpi: x = 1920 + 960 - 600, y = 520 - 450.
            const int flags = (int)(SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOZORDER | SetWindowPosFlags.SWP_NOACTIVATE);
            // The test expects a width and height of 0, since SWP_NOSIZE makes SetWindowPos ignore
            // them and only the position matters.
            Assert.Equal(new[] { 2280, 70, 0, 0, flags }, native.SetWindowPosArgs);
        }

        [Theory]
        [InlineData("zero handle")]
        [InlineData("no window rect")]
        [InlineData("monitor dpi fails")]
        public void GivesUpWithoutMovingTheWindow(string failure)
        {
            // Each case breaks one input: a zero handle, a failing GetWindowRect, or a nonzero
            // result from GetDpiForMonitor. All other calls still succeed.
            var native = new FakeNativeMethods
            {
                WindowRectFound = failure != "no window rect",
                DpiForMonitorResult = failure == "monitor dpi fails" ? -2147024809 : 0
            };
            var hwnd = failure == "zero handle" ? IntPtr.Zero : new IntPtr(1);

            // In each case the method must return false and never reach SetWindowPos.
            Assert.False(new WindowPositioner(native).CenterWindowOnScreenWithMouse(hwnd));
            Assert.Null(native.SetWindowPosArgs);
        }
    }
}
