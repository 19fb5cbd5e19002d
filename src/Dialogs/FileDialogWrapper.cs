using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Abstract base class that encapsultes a FileDialog
	/// </summary>
	public abstract class FileDialogWrapper : IFileDialogWrapper
	{
		/// <summary>
		/// File dialog wrapped by this class
		/// </summary>
		protected FileDialog FileDialog { get; set; }

		#region IFileDialogWrapper overrides

		/// <summary>
		/// Creates the necessary FileDialog that this class encapsulates
		/// </summary>
		public abstract void CreateFileDialog();

		/// <summary>
		/// File selected by the user to open
		/// </summary>
		public string FileName
		{
			get
			{
				// Before CreateFileDialog is called every property reads as null (or 0) and writes
				// are dropped.
				return FileDialog?.FileName;
			}
			set
			{
				if (FileDialog != null)
				{
					FileDialog.FileName = value;
				}
			}
		}

		/// <summary>
		/// The file filter string which determines what types of files are displayed in the dialog box.
		/// </summary>
		public string Filter
		{
			get
			{
				return FileDialog?.Filter;
			}
			set
			{
				if (FileDialog != null)
				{
					FileDialog.Filter = value;
				}
			}
		}

		/// <summary>
		/// The index of the filter currently selected in the file dialog box.
		/// </summary>
		/// <remarks>
		/// Item array index begins with 1.
		/// </remarks>
		public int FilterIndex
		{
			get
			{
				if (FileDialog == null)
				{
					// 0 stands for "no dialog"; real filter indexes start at 1.
					return 0;
				}
				else
				{
					return FileDialog.FilterIndex;
				}
			}
			set
			{
				if (FileDialog != null)
				{
					FileDialog.FilterIndex = value;
				}
			}
		}

		/// <summary>
		/// Valid directories that can be used when using the FileDialog's
		/// 'InitialDirectory' property, otherwise sets to string.empty
		/// </summary>
		/// <param name="pathWrap"></param>
		/// <param name="directoryWrap"></param>
		/// <param name="directoryPath"></param>
		public void SetInitialDirectory(SystemInterface.IO.IPath pathWrap, SystemInterface.IO.IDirectory directoryWrap,
			string directoryPath)
		{
			try
			{
				// GetFullPath throws on invalid or empty paths; the catch turns any such failure
				// into an empty initial directory.
				var fullPath = pathWrap.GetFullPath(directoryPath);
				// A non-existent directory also falls back to empty, so the dialog never opens on
				// a missing folder.
				this.InitialDirectory = directoryWrap.Exists(fullPath) ? fullPath : string.Empty;
			}
			catch
			{
				this.InitialDirectory = string.Empty;
			}
		}

		/// <summary>
		/// Initial directory that is displayed when the dialog is shown
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return FileDialog?.InitialDirectory;
			}
			private set
			{
				if (FileDialog != null)
				{
					FileDialog.InitialDirectory = value;
				}
			}
		}

		/// <summary>
		/// Sets the title of the file dialog
		/// </summary>
		public string Title
		{
			get
			{
				return FileDialog?.Title;
			}

			set
			{
				if (FileDialog != null)
				{
					FileDialog.Title = value;
				}
			}
		}

		/// <summary>
		/// Gets the file names of selected file or files in the dialog box
		/// </summary>
		public string[] FileNames
		{
			get
			{
				return FileDialog?.FileNames;
			}
		}

		/// <summary>
		/// Clears any hold the file dialog may have.
		/// Useful for when the dialog is shown again.
		/// </summary>
		public void ResetFileDialog()
		{
			// After a reset, CreateFileDialog must be called again before properties or ShowDialog
			// have any effect.
			this.FileDialog = null;
		}

		/// <summary>
		/// Shows the dialog
		/// </summary>
		/// <returns><see cref=" Nullable(true)"/> if user clicks OK</returns>
		public bool ShowDialog()
		{
			// If CreateFileDialog was never called, result is null and .Value throws
			// InvalidOperationException.
			bool? result = FileDialog?.ShowDialog();
			return result.Value;
		}

		/// <summary>
		/// Shows the dialog with the specified owner window
		/// </summary>
		/// <param name="window">Windows that owns the dialog</param>
		/// <returns><see cref=" Nullable(true)"/> if user clicks OK</returns>
		public bool ShowDialog(Window window)
		{
			bool? result = FileDialog?.ShowDialog(window);
			return result.Value;
		}
		#endregion
	}
}
