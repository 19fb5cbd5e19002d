using System.Windows.Media;
using System.Windows.Markup;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// A value converter designed to be used as a MultiBinding converter
	/// </summary>
	[MarkupExtensionReturnType(typeof(MultiObjectToObservableCollectionConverter<Brush>))]
	public class MultiBrushToObservableCollectionConverter : MarkupExtension
	{
		/// <summary>
		/// Provides the correct multi value converter object as a value when called
		/// </summary>
		/// <param name="serviceProvider">A service available that can provide services for markup extensions</param>
		public override object ProvideValue(System.IServiceProvider serviceProvider)
		{
			// Every use in XAML gets a fresh converter that builds an ObservableCollection of
			// Brush from the bound values.
			return new MultiObjectToObservableCollectionConverter<Brush>();
		}
	}
}
