using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// A value converter for visibility status about <see cref="ShortcutInputStatus"/>.
	/// </summary>
	[ValueConversion(typeof(ShortcutInputStatus), typeof(Visibility))]
	public class ShortcutInputStatusVisibilityConverter : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Returns the value of this class when this XAML markup is used as a converter
		/// </summary>
		/// <param name="serviceProvider">an object that provides service provider for various classes like this one</param>
		/// <returns>an instance of this class</returns>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// The instance is its own converter, so markup needs no separate resource declaration.
			return this;
		}

		/// <summary>
		/// Converts a <see cref="ShortcutInputStatus"/> to a <see cref="Visibility"/> using the following rule:
		/// Visible if the value is <see cref="ShortcutInputStatus.AwaitingInput"/>, otherwise collapsed.
		/// </summary>
		/// <param name="value">The ShortcutInputStatus to convert to a Visibility</param>
		/// <param name="targetType">The type to convert to, Visibility (ignored by this function)</param>
		/// <param name="parameter">Ignored by this function</param>
		/// <param name="culture">Ignored by this function</param>
		/// <returns>The converted status (visible/collapsed)</returns>
		/// <exception cref="NullReferenceException">if <paramref name="value"/> is null</exception>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// An unboxing cast is used, so null or a value of another type throws instead of
			// falling back to Collapsed.
			return (ShortcutInputStatus)value == ShortcutInputStatus.AwaitingInput ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Converts a visibilty back to an ShortcutInputStatus. Not supported.
		/// </summary>
		/// <param name="value">the value to convert back from</param>
		/// <param name="targetType">the type to convert to</param>
		/// <param name="parameter">converter parameters to be used during conversion</param>
		/// <param name="culture">culture for the conversion</param>
		/// <returns>Never returns</returns>
		/// <exception cref="NotSupportedException">is thrown every time</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The converter is one-way, so bind it with Mode=OneWay.
			throw new NotSupportedException();
		}
	}
}
