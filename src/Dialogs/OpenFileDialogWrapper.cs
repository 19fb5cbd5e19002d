using Microsoft.Win32;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Wraps a Microsoft.Win32.OpenFileDialog for use within the host
	/// </summary>
	public class OpenFileDialogWrapper : FileDialogWrapper, IOpenFileDialogWrapper
	{
		#region IOpenFileDialogWrapper overrides

		/// <summary>
		/// Creates the <see cref="FileDialog"/>.
		/// </summary>
		public override void CreateFileDialog()
		{
			// Replaces any previous dialog, discarding its filter, title and selection.
			FileDialog = new OpenFileDialog();
		}

		/// <summary>
		/// Gets/Sets whether multiselect is allowed
		/// </summary>
		public bool Multiselect
		{
			get
			{
				// Reads false when no dialog exists or the wrapped dialog is not an
				// OpenFileDialog.
				return (FileDialog is OpenFileDialog openFileDialog) && openFileDialog.Multiselect;
			}
			set
			{
				if (FileDialog is OpenFileDialog openFileDialog)
				{
					openFileDialog.Multiselect = value;
				}
			}
		}
		#endregion
	}
}
