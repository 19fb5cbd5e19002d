using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using NeverTranslateNS;

namespace WPFSharedFiles.DebugHelpers
{
	/// <summary>
	/// This class will listen for xaml binding errors that can be caused by a variety of implementation errors, such
	/// as a binding path could not be resolved, or a property setter was not supplied, etc.
	/// </summary>
	/// <remarks>
	/// The user is required to add the following to each WPF Project App.xaml.cs file: 
	/// WPFSharedFiles.DebugHelpers.BindingErrorListener listener
	/// = new WPFSharedFiles.DebugHelpers.BindingErrorListener() ;
	/// </remarks>
	public class BindingErrorListener : TraceListener
	{
		/// <summary>
		/// Constructor to add this listener class to the system bindings.
		/// </summary>
		public BindingErrorListener()
		{
			// Registration happens in the constructor, so an instance must be created and kept for
			// filtering to run.
			PresentationTraceSources.DataBindingSource.Listeners.Add(this);
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <param name="message"></param>
		public override void Write(string message)
		{
		}

		/// <summary>
		/// Final listening call from the system to print the error.
		/// </summary>
		/// <param name="message"></param>
		public override void WriteLine(string message)
		{
			// Messages matching this pattern are dropped before any further handling.
			if (Regex.IsMatch(message,
				NeverTranslateClass.NeverTranslate(@"^.*governing FrameworkElement.*BindingExpression:" +
				@"Path=\.;.*\'SolidColorBrush\'.*\'Color\'*.$")))
			{
				// This error is causing false positive binding errors for brushes.
				return;
			}

			// All other messages are thrown on the UI thread, so a binding error stops a debugging
			// session where it shows; with no Application, nothing happens.
			Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
			{
				throw new InvalidOperationException(message);
			}));
		}
	}
}
