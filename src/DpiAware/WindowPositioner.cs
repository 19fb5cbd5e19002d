using System;
using System.Runtime.InteropServices;

namespace WPFSharedFiles.DpiAware
{
	/// <summary>
	/// Implementation for the <see cref="IWindowPositioner"/> interface.
	/// </summary>
	public class WindowPositioner : IWindowPositioner
	{
		private readonly INativeMethodsWrapper _nativeMethodsWrapper;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowPositioner"/> class.
		/// </summary>
		/// <param name="nativeMethodsWrapper"></param>
		/// <exception cref="ArgumentNullException"></exception>
		public WindowPositioner(INativeMethodsWrapper nativeMethodsWrapper)
		{
			// The positioner cannot work without native calls, so a null wrapper fails
			// construction immediately.
			_nativeMethodsWrapper = nativeMethodsWrapper ??
				throw new ArgumentNullException(nameof(nativeMethodsWrapper));
		}

		/// <inheritdoc cref="IWindowPositioner.CenterWindowOnScreenWithMouse"/>
		public bool CenterWindowOnScreenWithMouse(IntPtr hwnd)
		{
			// A window without an HWND (not yet shown) cannot be positioned.
			if (hwnd == IntPtr.Zero)
			{
				return false;
			}

			if (!_nativeMethodsWrapper.GetWindowRect(hwnd, out var windowRect))
			{
				return false;
			}

			if (!_nativeMethodsWrapper.GetCursorPos(out var cursorPos))
			{
				return false;
			}

			// NEAREST always yields a monitor, even when the cursor sits outside every display.
			var monitor = _nativeMethodsWrapper.MonitorFromPoint(cursorPos, MonitorOptions.MONITOR_DEFAULTTONEAREST);

			// cbSize must be set to the struct size before GetMonitorInfo, or the call fails.
			var monitorInfo = new MONITORINFO { cbSize = Marshal.SizeOf<MONITORINFO>() };

			if (!_nativeMethodsWrapper.GetMonitorInfo(monitor, ref monitorInfo))
			{
				return false;
			}

			var thisWindowDpi = _nativeMethodsWrapper.GetDpiForWindow(hwnd);

			// MDT_DEFAULT asks for the effective DPI. Only a zero return counts as success; any other
			// result aborts centering.
			if (_nativeMethodsWrapper.GetDpiForMonitor(monitor, (int)MonitorDpiType.MDT_DEFAULT, out var monitorDpi, out _) != 0)
			{
				return false;
			}

			var windowWidth = windowRect.Width;
			var windowHeight = windowRect.Height;

			// Adjust the size of the window to the per-monitor effective dpi
			if (thisWindowDpi != monitorDpi)
			{ 
				// The window rect is in the window's current DPI; scaling to the target monitor's
				// DPI predicts its size there. Example: 800 px at 96 dpi moved to a 144 dpi
				// monitor becomes 800 * 1.5 = 1200 px.
				var dpiRatio = (double)monitorDpi / thisWindowDpi;
				windowWidth = Convert.ToInt32(windowWidth * dpiRatio);
				windowHeight = Convert.ToInt32(windowHeight * dpiRatio);
			}

			// Centers in the work area, which excludes the taskbar. Example: work area top 0,
			// height 1040, window 400 high gives y = 520 - 200 = 320.
			var yPos = (monitorInfo.rcWork.Top + (monitorInfo.rcWork.Height / 2)) - (windowHeight / 2);
			var xPos = (monitorInfo.rcWork.Left + (monitorInfo.rcWork.Width / 2)) - (windowWidth / 2);

			// NOSIZE makes the zero width and height below ignored, so only the position changes.
			var uFlags = (int)(SetWindowPosFlags.SWP_NOSIZE
					   | SetWindowPosFlags.SWP_NOZORDER
					   | SetWindowPosFlags.SWP_NOACTIVATE);

			return _nativeMethodsWrapper.SetWindowPos(hwnd, IntPtr.Zero, xPos, yPos, 0, 0, uFlags);
		}
	}
}
