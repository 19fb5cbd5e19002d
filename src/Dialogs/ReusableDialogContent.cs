using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Provides data and content within <see cref="ReusableDialog"/>.
	/// </summary>
	public class ReusableDialogContent : UserControl
	{
		/// <summary>
		/// Gets/Sets the data view model.
		/// </summary>
		public ReusableDialogViewModel ViewModel
		{
			// Returns null when the DataContext is another type, which makes ShowTipAgain throw.
			get { return this.DataContext  as ReusableDialogViewModel; }
			set { this.DataContext = value; }
		}
		
		/// <summary>
		/// True, unless the user checks the checkbox shown in this dialog.
		/// </summary>
		/// <returns></returns>
		public bool ShowTipAgain()
		{
			// If the checkbox doesn't exist, it is never checked and the tip will show.
			return !ViewModel.CheckBoxChecked;
		}

		/// <summary>
		///  Gets any additional ResourceDictionaries that should be made available to the containing ReusableDialog.
		/// </summary>
		/// <remarks>Places that extend the ReusableDialog should add their ResourceDictionaries to this list 
		/// if they would like these items available in the dialog.
		/// Note that binding to values in the additional ResourceDictionaries will not work at design time</remarks>
		public List<ResourceDictionary> AdditionalResourceDictionaries { get; } = new List<ResourceDictionary>();
	}

}
