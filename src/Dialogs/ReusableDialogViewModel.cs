using System.Windows;
using System.Windows.Input;
using System.Windows.Shell;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using NeverTranslateNS;
using System.Runtime.CompilerServices;

namespace WPFSharedFiles.Dialogs
{
	/// <summary>
	/// Data view model for <see cref="ReusableDialog"/>
	/// </summary>
	public class ReusableDialogViewModel : ViewModelBase
	{
		/// <summary>
		/// User's response upon closing the dialog
		/// </summary>
		public bool? DialogResult
		{
			get { return _dialogResult; }
			// The window's DialogCloser binding forwards each change here to Window.DialogResult,
			// which closes the modal dialog.
			set { SetProperty(ref _dialogResult, value); }
		}
		private bool? _dialogResult;
		
		/// <summary>
		/// Gets/Sets whether the user checked the optional checkbox.
		/// </summary>
		public bool CheckBoxChecked
		{
			get { return _CheckBoxChecked; }
			set { SetProperty(ref _CheckBoxChecked, value); }
		}
		private bool _CheckBoxChecked;

		/// <summary>
		/// Text to show as the header text for the window. Internal use only.
		/// </summary>
		public string HeaderText
		{
			get { return _HeaderText; }
			set { SetProperty(ref _HeaderText, value); }
		}
		private string _HeaderText = "ObsaDex Camtasia";

		/// <summary>
		/// Gets/Sets automation ID for the reusable dialog
		/// </summary>
		public string ReusableDialogAutomationID
		{
			get { return _ReusableDialogAutomationID; }
			set { SetProperty(ref _ReusableDialogAutomationID, value); }
		}
		private string _ReusableDialogAutomationID = NeverTranslateClass.NeverTranslate("t-ReusableDialog");
		
		/// <summary>
		/// Minimum width of this dialog
		/// </summary>
		public double MinimumWidth
		{
			get { return _MinimumWidth; }
			set { SetProperty(ref _MinimumWidth, value); }
		}
		private double _MinimumWidth = 300;

		/// <summary>
		/// Minimum height of this dialog
		/// </summary>
		public double MinimumHeight
		{
			get { return _MinimumHeight; }
			set { SetProperty(ref _MinimumHeight, value); }
		}
		private double _MinimumHeight = 100;
		
		/// <summary>
		/// Gets/Sets margin surrounding the content inside this dialog, surrounding by the dialog itself.
		/// </summary>
		public Thickness Margin
		{
			get { return _margin; }
			set { SetProperty(ref _margin, value); }
		}
		private Thickness _margin = new Thickness(0, 0, 0, 0);

		/// <summary>
		/// Gets/Sets the minimum width of the buttons the contain within this dialog.
		/// </summary>
		public double MinimumButtonWidth
		{
			get { return _minimumButtonWidth; }
			set { SetProperty(ref _minimumButtonWidth, value); }
		}
		private double _minimumButtonWidth = 72;

		/// <summary>
		/// Gets/Sets a value indicating whether or not to show the footer within this dialog.
		/// </summary>
		public bool ShouldShowFooter
		{
			get { return _shouldShowFooter; }
			set { SetProperty(ref _shouldShowFooter, value); }
		}
		private bool _shouldShowFooter = true;

		/// <summary>
		/// Text of the optional checkbox to show.
		/// </summary>
		public string CheckboxText
		{
			get { return _CheckboxText; }
			set { SetProperty(ref _CheckboxText, value); }
		}
		private string _CheckboxText;

		/// <summary>
		/// True, if to show the optional checkbox.
		/// </summary>
		public bool ShowCheckbox
		{
			get { return _ShowCheckbox; }
			set { SetProperty(ref _ShowCheckbox, value); }
		}
		private bool _ShowCheckbox;

		/// <summary>
		/// True, if to show the optional help button.
		/// </summary>
		public bool ShowHelpButton
		{
			get { return _ShowHelpButton; }
			set { SetProperty(ref _ShowHelpButton, value); }
		}
		private bool _ShowHelpButton;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether to show the primary action button in the <see cref="ReusableDialog"/>.
		/// </summary>
		public bool ShowPrimaryActionButton
		{
			get { return _ShowPrimaryActionButton; }
			set { SetProperty(ref _ShowPrimaryActionButton, value); }
		}
		private bool _ShowPrimaryActionButton = true;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether to show the secondary action button in the <see cref="ReusableDialog"/>.
		/// </summary>
		public bool ShowSecondaryActionButton
		{
			get { return _ShowSecondaryActionButton; }
			set { SetProperty(ref _ShowSecondaryActionButton, value); }
		}
		private bool _ShowSecondaryActionButton = true;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether to show the third action button in the <see cref="ReusableDialog"/>.
		/// </summary>
		public bool ShowThirdActionButton
		{
			get { return _ShowThirdActionButton; }
			set { SetProperty(ref _ShowThirdActionButton, value); }
		}
		private bool _ShowThirdActionButton;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether to show the window minimize button.
		/// </summary>
		public bool ShowWindowMinimizeButton
		{
			get { return _ShowWindowMinimizeButton; }
			set { SetProperty(ref _ShowWindowMinimizeButton, value); }
		}
		private bool _ShowWindowMinimizeButton;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether to show the window close button.
		/// </summary>
		public bool ShowWindowCloseButton
		{
			get { return _ShowWindowCloseButton; }
			set
			{
				if (_ShowWindowCloseButton == value)
				{
					return;
				}

				_ShowWindowCloseButton = value;
				// Hiding the close button also turns off Escape, so a dialog without a close
				// control cannot be dismissed by keyboard; setting EnableEscapeKey afterwards can
				// override this.
				this.EnableEscapeKey = value;
				OnPropertyChanged();
			}
		}
		private bool _ShowWindowCloseButton = true;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether or not the escape key should work to exit the dialog.
		/// </summary>
		public bool EnableEscapeKey
		{
			get { return _EnableEscapeKey; }
			set
			{
				if (_EnableEscapeKey == value)
				{
					return;
				}

				// No change notification is raised; the value is only read by the key handler at
				// key-press time.
				_EnableEscapeKey = value;
			}
		}
		private bool _EnableEscapeKey = true;

		/// <summary>
		/// Gets/Sets a <see cref="bool"/> indicating whether or not the primary button should be the default button when the user enters a carriage return.
		/// </summary>
		public bool EnablePrimaryButtonAsDefault
		{
			get { return _EnablePrimaryButtonAsDefault; }
			set { SetProperty(ref _EnablePrimaryButtonAsDefault, value); }
		}
		private bool _EnablePrimaryButtonAsDefault = true;

		/// <summary>
		/// Gets/Sets the Primary button automation ID.
		/// </summary>
		public string PrimaryButtonAutomationID
		{
			get { return _PrimaryButtonAutomationID; }
			set { SetProperty(ref _PrimaryButtonAutomationID, value); }
		}
		private string _PrimaryButtonAutomationID = NeverTranslateClass.NeverTranslate("t-PrimaryButton");

		/// <summary>
		/// Gets/Sets the text to show on the primary action button.
		/// </summary>
		public string PrimaryButtonText
		{
			get { return _PrimaryButtonText; }
			set { SetProperty(ref _PrimaryButtonText, value); }
		}
		private string _PrimaryButtonText;

		/// <summary>
		/// Gets/Sets the secondary button ID.
		/// </summary>
		public string SecondaryAutomationID
		{
			get { return _SecondaryButtonAutomationID; }
			set { SetProperty(ref _SecondaryButtonAutomationID, value); }
		}
		private string _SecondaryButtonAutomationID = NeverTranslateClass.NeverTranslate("t-SecondaryButton");

		/// <summary>
		/// Gets/Sets the text to showh on the secondary action button.
		/// </summary>
		public string SecondaryButtonText
		{
			get { return _SecondaryButtonText; }
			set { SetProperty(ref _SecondaryButtonText, value); }
		}
		private string _SecondaryButtonText;

		/// <summary>
		/// Gets/Sets the text to show on the third action button.
		/// </summary>
		public string ThirdButtonText
		{
			get { return _ThirdButtonText; }
			set { SetProperty(ref _ThirdButtonText, value); }
		}
		private string _ThirdButtonText = string.Empty;

		/// <summary>
		/// Gets/Sets the resizing mode of the dialog.
		/// </summary>
		public ResizeMode Resizeable
		{
			get { return  _Resizeable; }
			set { SetProperty(ref _Resizeable, value); }
		}
		private ResizeMode _Resizeable;

		/// <summary>
		/// The blurring radius amount.
		/// </summary>
		public double BlurRadiusAmount
		{
			get { return _BlurRadiusAmount; }
			set
			{
				if (SetProperty(ref _BlurRadiusAmount, value))
				{
					// BlurRadiusThickness is derived, so its binding must be notified explicitly;
					// the margin equals the blur radius so the shadow fits inside the transparent
					// window.
					OnPropertyChanged(nameof(BlurRadiusThickness));
				}
			}
		}
		private double _BlurRadiusAmount = 15;

		/// <summary>
		/// Gets/Sets the blur radius thickness calculated from the BlurRadius property.
		/// </summary>
		public Thickness BlurRadiusThickness
		{
			get { return new Thickness(BlurRadiusAmount); }
		}

		/// <summary>
		/// Gets/Sets the window border thickness.
		/// </summary>
		public double BorderThickness
		{
			get
			{
				return _borderThickness;
			}
			set
			{
				if (SetProperty(ref _borderThickness, value))
				{
					// WindowBorderThickness is derived and needs its own notification for the
					// Border binding.
					this.OnPropertyChanged(nameof(this.WindowBorderThickness));
				}
			}
		}
		private double _borderThickness;

		/// <summary>
		/// Gets/Sets the window border thickness.
		/// </summary>
		public Thickness WindowBorderThickness
		{
			get
			{
				return new Thickness(this.BorderThickness);
			}
		}

		/// <summary>
		/// Gets/Sets which button the user clicked to close the dialog.
		/// </summary>
		public ReusableDialogButtonType ButtonClicked { get; set; }

		/// <summary>
		/// Gets/Sets the command called by the help button.
		/// </summary>
		public ICommand HelpCommand
		{
			// Commands are created lazily once and cached, so bindings always see the same
			// instance.
			get { return _HelpCommand ?? (_HelpCommand = new RelayCommand(() => ShowHelp(), () => true)); }
		}
		private ICommand _HelpCommand;
		
		/// <summary>
		/// Show the Help for the content that was anticipated by the Reusable Dialog.  Task for any implementor.
		/// </summary>
		protected virtual void ShowHelp()
		{
			// Not implemented here.  Should be implemented by child classes.
		}

		/// <summary>
		/// Gets/Sets the command called by the primary action button.
		/// </summary>
		public ICommand PrimaryButtonCommand
		{
			get
			{
				return _primaryButtonCommand ?? (_primaryButtonCommand = new RelayCommand(
					PrimaryButtonHandler, PrimaryButtonCanClick));
			}
		}
		private ICommand _primaryButtonCommand;

		/// <summary>
		/// Evaluate whether the primary button in the UI should be able to be clicked.
		/// </summary>
		/// <returns></returns>
		protected virtual bool PrimaryButtonCanClick()
		{
			return true;
		}

		/// <summary>
		/// Handles when the <see cref="PrimaryButtonCommand"/> is called.
		/// </summary>
		protected virtual void PrimaryButtonHandler()
		{
			// Setting DialogResult closes the window through the DialogCloser binding;
			// ButtonClicked is set after it, yet is still read only after ShowDialog returns.
			this.DialogResult = true;
			this.ButtonClicked = ReusableDialogButtonType.PrimaryButton;
		}

		/// <summary>
		/// Gets/Sets the command called by the secondary action button.
		/// </summary>
		public ICommand SecondaryButtonCommand
		{
			get
			{
				return _secondaryButtonCommand ?? (_secondaryButtonCommand = new RelayCommand(
					SecondaryButtonHandler, () => true));
			}
		}
		private ICommand _secondaryButtonCommand;
		
		/// <summary>
		/// Handles when the <see cref="SecondaryButtonCommand"/> is called.
		/// </summary>
		protected virtual void SecondaryButtonHandler()
		{
			this.DialogResult = false;
			this.ButtonClicked = ReusableDialogButtonType.SecondaryButton;
		}

		/// <summary>
		/// Gets/Sets the command called by the third action button.
		/// </summary>
		public ICommand ThirdButtonCommand
		{
			get
			{
				return _thirdButtonCommand ?? (_thirdButtonCommand = new RelayCommand(
					ThirdButtonHandler, () => true));
			}
		}
		private ICommand _thirdButtonCommand;
		
		/// <summary>
		/// Handles when the <see cref="ThirdButtonCommand"/> is called.
		/// </summary>
		protected virtual void ThirdButtonHandler()
		{
			// The third button reports false like the secondary one; callers tell them apart only
			// through ButtonClicked.
			this.DialogResult = false;
			this.ButtonClicked = ReusableDialogButtonType.ThirdButton;
		}
		
		/// <summary>
		/// Gets/Sets the taskbar icon state for the dialog's window.
		/// </summary>
		public TaskbarItemProgressState TaskbarState
		{
			get { return _taskbarState; }
			set { SetProperty(ref _taskbarState, value); }
		}
		private TaskbarItemProgressState _taskbarState;
	
		/// <summary>
		/// Gets/Sets the progress value for the dialog's window taskbar icon.
		/// </summary>
		public double TaskbarProgress
		{
			get { return _taskbarProgress; }
			set { SetProperty(ref _taskbarProgress, value); }
		}
		private double _taskbarProgress;

		/// <summary>
		/// The height of the dialog's footer.
		/// </summary>
		public double FooterHeight
		{
			get { return _footerHeight; }
			set { SetProperty(ref _footerHeight, value); }
		}
		private double _footerHeight = 24;

		/// <summary>
		/// The dialog's font size
		/// </summary>
		public double FontSize
		{
			get { return _fontSize; }
			set { SetProperty(ref _fontSize, value); }
		}
		private double _fontSize = 12;
	}
}
