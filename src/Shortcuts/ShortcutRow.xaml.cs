using System.Windows;
using System.Windows.Media;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// A group of controls inside of ShortcutInput. Generates a "row" of controls. Each row can represent
	/// a single shortcut ("Paste Shortcut") and so some abstractions are made here in order to provide the interface
	/// for each row of ShortcutInput
	/// </summary>
	public partial class ShortcutRow
	{
		/// <summary>
		/// The dependency property for the shortcut name label, used for XAML markup
		/// </summary>
		public static readonly DependencyProperty ShortcutNameProperty = DependencyProperty.Register(nameof(ShortcutName), typeof(string), typeof(ShortcutRow), new PropertyMetadata(string.Empty));

		/// <summary>
		/// Gets or sets the shortcut name, which is assumed to be in current locale
		/// </summary>
		public string ShortcutName
		{
			get { return (string)GetValue(ShortcutNameProperty); }
			set { SetValue(ShortcutNameProperty, value); }
		}

		/// <summary>
		/// The dependancy property for the highlight color when a text input has focus
		/// </summary>
		public static readonly DependencyProperty HighlightBrushProperty = DependencyProperty.Register(nameof(HighlightBrush), typeof(Brush), typeof(ShortcutRow));

		/// <summary>
		/// Gets or sets the brush used for highlighting when an input box has focus
		/// </summary>
		public Brush HighlightBrush
		{
			get { return (Brush)GetValue(HighlightBrushProperty); }
			set { SetValue(HighlightBrushProperty, value); }
		}

		/// <summary>
		/// Constructor which initializes the control with default values from a stored shortcut (i.e. "Paste = Control+V")
		/// </summary>
		public ShortcutRow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The row background follows focus in the entry box. LostFocus clears it so the row's
		/// inherited background shows again.
		/// </summary>
		private void KeystrokeEntryTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			Background = HighlightBrush;
		}

		private void KeystrokeEntryTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			Background = null;
		}
	}
}
