using NeverTranslateNS;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFCommonControls.AttachedBehaviors;
using WPFSharedFiles.Extensions;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Interaction logic for ReusableDialog.xaml
	/// </summary>
	public partial class ReusableDialog : Window
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReusableDialog"/> class.
		/// </summary>
		/// <param name="content"><see cref="ReusableDialogContent"/> to insert into the dialog.</param>
		public ReusableDialog(ReusableDialogContent content)
		{
			InitializeComponent();
			// The content's view model becomes the window's DataContext, so the XAML bindings read
			// the same object the content uses.
			this.ReusableDialogContent.Content = content;
			ViewModel = content.ViewModel;
			KeyDown += CloseWindowOnEscape;
			// Open popups are closed when the dialog loses focus or moves, so they do not float
			// detached from it.
			Deactivated += CheckPopup;
			LocationChanged += CheckPopup;
			Closed += DialogClosed;
			// Extra dictionaries are merged at construction only; ones added to the content later
			// are not picked up.
			Resources.MergedDictionaries.AddRange(content.AdditionalResourceDictionaries);
		}

		/// <summary>
		/// Clean up some objects when this dialog is closed.
		/// </summary>
		/// <param name="sender">Object sending this event.</param>
		/// <param name="e"><see cref="EventArgs"/> sent with the event firing.</param>
		private void DialogClosed(object sender, EventArgs e)
		{
			Cleanup();
		}

		/// <summary>
		/// Remove some objects from this dialog to prepare it for garbage collection.
		/// </summary>
		private void Cleanup()
		{
			// Detaching the content on close breaks references from the window to caller-owned
			// content and view model.
			this.Content = null;
		}

		/// <summary>
		/// Creates and shows a <see cref="ReusableDialog"/> with the provided content.
		/// </summary>
		/// <param name="content"></param>
		/// <returns><see cref="ReusableDialogButtonType"/> that the dialog was closed with.</returns>
		public static ReusableDialogButtonType ShowReusableDialog(ReusableDialogContent content)
		{
			ReusableDialog reusableDialog =
				CreateReusableDialog(content, Application.Current.MainWindow, false, WindowStartupLocation.CenterOwner);
			// ShowDialog on a WPF window returns true or false, not null, so ButtonClicked is
			// returned in practice; None is what the view model reports when no button set it.
			bool? result = reusableDialog.ShowDialog();
			if (result.HasValue)
			{
				// Closing by Escape or the close button leaves ButtonClicked at its default value.
				return reusableDialog.ButtonClicked;
			}
			return ReusableDialogButtonType.None;
		}

		/// <summary>
		/// Creates and shows a modal <see cref="ReusableDialog"/>
		/// </summary>
		/// <param name="content"></param>
		/// <param name="owner"></param>
		/// <param name="showInTaskbar">Allow this dialog to appear in the Window taskbar or not.</param>
		/// <param name="windowStartupLocation">Where to display this dialog by default.</param>
		/// <returns>True for User clicked primary button, false for User did not click primary button.</returns>
		public static bool ShowModal(
			ReusableDialogContent content,
			Window owner,
			bool showInTaskbar = false,
			WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterOwner)
		{
			ReusableDialog reusableDialog = CreateReusableDialog(content, owner, showInTaskbar, windowStartupLocation);
			// Only a true DialogResult, which PrimaryButtonHandler sets, counts as true here.
			return reusableDialog.ShowDialog() ?? false;
		}

		/// <summary>
		/// Creates and shows a modal <see cref="ReusableDialog"/>
		/// </summary>
		/// <param name="content"></param>
		/// <param name="showInTaskbar">Allow this dialog to appear in the Window taskbar or not.</param>
		/// <returns>True for User clicked primary button, false for User did not click primary button.</returns>
		public static bool ShowModal(
			ReusableDialogContent content,
			bool showInTaskbar = false)
		{
			// Application.Current.MainWindow is used as owner; if it is null, the dialog has no
			// owner.
			return ShowModal(content, Application.Current.MainWindow, showInTaskbar);
		}

		/// <summary>
		/// Create a <see cref="ReusableDialog"/>
		/// </summary>
		/// <param name="content">Custom content.</param>
		/// <param name="owner">Who owns this dialog.</param>
		/// <param name="showInTaskbar">Allow this dialog to appear in the Window taskbar or not.</param>
		/// <param name="windowStartupLocation">Where to display this dialog by default.</param>
		/// <returns></returns>
		public static ReusableDialog CreateReusableDialog(ReusableDialogContent content,
			Window owner,
			bool showInTaskbar = false,
			WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterOwner)
		{
			return new ReusableDialog(content)
			{ Owner = owner, ShowInTaskbar = showInTaskbar, WindowStartupLocation = windowStartupLocation };
		}

		/// <summary>
		/// Gets/Sets the data view model.
		/// </summary>
		public ReusableDialogViewModel ViewModel
		{
			get { return this.DataContext as ReusableDialogViewModel; }
			set { this.DataContext = value; }
		}

		/// <summary>
		/// Closes the window in response to the escape key being pressed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CloseWindowOnEscape(object sender, KeyEventArgs e)
		{
			// ViewModel must be set; a content without a view model makes this throw on any key
			// press.
			if (ViewModel.EnableEscapeKey && e.Key == Key.Escape)
			{
				e.Handled = true;
				// Setting DialogResult on a modal window closes it already; Close afterwards has
				// no further effect.
				this.DialogResult = false;
				Close();
			}
		}
		
		/// <summary>
		/// Closes <see cref="PopupStaysOpenOnClickBehavior"/> objects.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckPopup(object sender, EventArgs e)
		{
			PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(false);
		}

		/// <summary>
		/// Gets the result of the button the use clicked to close the dialog.
		/// </summary>
		private ReusableDialogButtonType ButtonClicked => ViewModel.ButtonClicked;

		/// <summary>
		/// Sets the overall height of this dialog based on the height of the given
		/// payload height 'contentHeight'
		/// </summary>
		public void SetHeightForContent(double contentHeight)
		{
			// Example: content 200 with footer gives 200 + 35 + 60 = 295. The 60 matches the 24
			// footer height plus 18 top and bottom margins.
			var addedHeight = contentHeight + 35; // 35 covers the header.
			if (ViewModel.ShouldShowFooter)
			{
				addedHeight += 60;
			}
			// SizeToContent must be switched off, otherwise the explicit Height would be
			// overridden by content sizing.
			this.SizeToContent = SizeToContent.Manual;
			this.Height = addedHeight;
		}
	}
}
