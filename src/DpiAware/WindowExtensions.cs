using NeverTranslateNS;
using System;
using System.Windows;
using System.Windows.Interop;
using WPFSharedFiles.Logging;

namespace WPFSharedFiles.DpiAware
{
	/// <summary>
	/// Extension methods for <see cref="System.Windows.Window">Windows</see>
	/// </summary>
	public static class WindowExtensions
	{
		/// <summary>
		/// Register the extensions dependency properties.
		/// </summary>
		public static readonly DependencyProperty DpiAwareWindowStartupLocationProperty =
			DependencyProperty.RegisterAttached(
				NeverTranslateClass.NeverTranslate("DpiAwareWindowStartupLocation"),
				typeof(DpiAwareWindowStartupLocation),
				typeof(WindowExtensions),
				new PropertyMetadata(DpiAwareWindowStartupLocation.DoNothing,
					DpiAwareWindowStartupLocationChanged));

		/// <summary>
		/// Handle the <see cref="DependencyProperty"/> change. 
		/// </summary>
		/// <remarks>
		/// When using this approach we need to keep in mind that the monitor information is only immediately accurate once the window's HWND exists.
		/// It becomes inaccurate if the position or size of the window changes such that the window moves to a different monitor. 
		/// </remarks>
		/// <param name="d">Dependency object with changed <see cref="DependencyObject"/>.</param>
		/// <param name="e">The event arguments containing the <see cref="DependencyProperty"/> change information. </param>
		private static void DpiAwareWindowStartupLocationChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			// Only Window targets are handled; setting the property on any other element is
			// silently ignored.
			if (d is Window window)
			{
				// Declared null first so the lambda can refer to itself and unsubscribe after one
				// run.
				EventHandler onSourceInitialized = null;
				onSourceInitialized = (sender, args) =>
				{
					// e is captured, so the value used is the one set at change time, not the
					// value current when SourceInitialized fires.
					var dpiAwareWindowStartupLocation = e.NewValue;

					if (dpiAwareWindowStartupLocation is DpiAwareWindowStartupLocation location)
					{
						if (location == DpiAwareWindowStartupLocation.CenterScreen)
						{
							// SourceInitialized is the earliest point where the HWND exists, so
							// the handle is valid here.
							var handle = new WindowInteropHelper(window).Handle;
							// A false return means centering failed; the window keeps its
							// WPF-computed position and only a log entry records it.
							if (!WindowPositioner.CenterWindowOnScreenWithMouse(handle))
							{
								ErrorLogger.LogError(
									NeverTranslateClass.NeverTranslate("Unable to center window: " +
										window.GetType().FullName));
							}
						}
					}

					// Unsubscribing makes the centering a one-time startup action, so later source
					// changes do not move the window again.
					window.SourceInitialized -= onSourceInitialized;
				};
				window.SourceInitialized += onSourceInitialized;
			}
		}

		/// <summary>
		/// Gets whether or not to override the window startup location to account for Dpi awareness when positioning the window.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> we want to check.</param>
		public static DpiAwareWindowStartupLocation GetDpiAwareWindowStartupLocation(DependencyObject obj)
		{
			return (DpiAwareWindowStartupLocation)obj.GetValue(DpiAwareWindowStartupLocationProperty);
		}

		/// <summary>
		/// Set whether or not to override the window startup location to account for Dpi awareness when positioning the window.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> we want to check.</param>
		/// <param name="value">The <see cref="DpiAwareWindowStartupLocation"/> wanted for the given <see cref="DependencyObject"/>.</param>
		public static void SetDpiAwareWindowStartupLocation(DependencyObject obj, DpiAwareWindowStartupLocation value)
		{
			obj.SetValue(DpiAwareWindowStartupLocationProperty, value);
		}

		/// <summary>
		/// Provide an implementation of the <see cref="IErrorLogger"/> interface.
		/// </summary>
		public static IErrorLogger ErrorLogger { get; set; } = new ErrorLogger();

		/// <summary>
		/// Provide an implementation of the <see cref="IWindowPositioner"/> interface.
		/// </summary>
		public static IWindowPositioner WindowPositioner { get; set; } = new WindowPositioner(new NativeMethodsWrapper());
	}
}
