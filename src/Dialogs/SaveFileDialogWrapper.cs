using Microsoft.Win32;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Wraps a Microsoft.Win32.SaveFileDialog for use within the host
	/// </summary>
	public class SaveFileDialogWrapper : FileDialogWrapper, ISaveFileDialogWrapper
	{
		#region ISaveFileDialogWrapper overrides

		/// <summary>
		/// Creates a Microsoft.Win32.SaveFileDialog.
		/// </summary>
		public override void CreateFileDialog()
		{
			// Replaces any previous dialog, discarding its filter, title and selection.
			FileDialog = new SaveFileDialog();
		}
		#endregion
	}
}
