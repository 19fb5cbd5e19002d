using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Linq;
using System.Windows;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// A reusable object that can be used to change a MultiBinding collection to an Observable Collection of T
	/// to bind this control with.
	/// Used as such:
	/// <TextBox>
	/// <TextBox.Text>
	/// <MultiBinding Converter="{converters:MultiStringToObservableCollectionConverter}">
	/// <Binding Path="Option1.Value"/>
	/// <Binding Path="Option2.Value"/>
	/// </MultiBinding>
	/// </TextBox.Text>
	/// </TextBox>
	/// </summary>
	public class MultiObjectToObservableCollectionConverter<T> : IMultiValueConverter where T : class
	{
		/// <summary>
		/// Gets or sets the declared assembly and class
		/// </summary>
		public Type TypeArgument { get; set; }

		/// <summary>
		/// Creates new instances of this class using the type argument T
		/// </summary>
		/// <param name="typeArgument">The typeof(T) for this object, with T being the class of this converter</param>
		public MultiObjectToObservableCollectionConverter(Type typeArgument)
		{
			TypeArgument = typeArgument;
		}

		/// <summary>
		/// Creates new instances of this class
		/// </summary>
		public MultiObjectToObservableCollectionConverter()
			: this(typeof(object))
		{
		}

		/// <summary>
		/// Converts from the <paramref name="values"/> to an <see cref="ObservableCollection{T}"/> and returns the collection.
		/// The Convert method returns the "unset" value if the values are unset, as observable collections cannot be "unset"
		/// </summary>
		/// <param name="values">The values to convert from</param>
		/// <param name="targetType">The type to convert these values to</param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns>The newly constructed observable collection from <paramref name="values"/></returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// If any binding has not produced a value yet, UnsetValue is returned. A partial
			// collection is never built.
			if (values.Any(v => v == DependencyProperty.UnsetValue))
			{
				return DependencyProperty.UnsetValue;
			}

			// Cast throws InvalidCastException when a value is neither a T nor null. For example,
			// an int bound into a string converter fails here.
			return new ObservableCollection<T>(values.Cast<T>());
		}

		/// <summary>
		/// Converts back from a value to targetType[] type values
		/// </summary>
		/// <param name="value">The value to convert back from</param>
		/// <param name="targetTypes">The possible types that value can be</param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns>An array of T type objects, created from <paramref name="value"/></returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			// A direct cast is used, so a null value makes ToArray throw and a different
			// collection type throws InvalidCastException.
			return ((ObservableCollection<T>)value).ToArray();
		}
	}
}
