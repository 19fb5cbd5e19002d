/*
 * Turns a TextBox into a field that captures one key combination. A press is staged on key down
 * and committed on key up into ShortcutCombination, and the change callback for that property sets
 * ShortcutInputStatus. Gaining focus snapshots the state, and losing focus restores it. HasError
 * is only read here, so whatever binds it decides which combinations are kept as the last good
 * value. Status changes made through SetShortcutInputStatus are also recorded as the value that
 * Escape or losing focus returns to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace WPFSharedFiles.Shortcuts
{
    public class ShortcutTextBoxInputBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// The default is an empty combination, None with no modifiers. Every change, from key up
        /// or from a binding, goes through OnShortcutCombinationChanged.
        /// </summary>
        public static readonly DependencyProperty ShortcutCombinationProperty =
            DependencyProperty.Register("ShortcutCombination", typeof(ShortcutCombination),
                typeof(ShortcutTextBoxInputBehavior),
                new PropertyMetadata(new ShortcutCombination(Key.None, ModifierKeys.None),
                    (s, e) => { ((ShortcutTextBoxInputBehavior)s).OnShortcutCombinationChanged((ShortcutCombination)e.NewValue); }));

        /// <summary>
        /// Never set by this behavior, only read. While it is true, a new combination neither marks
        /// the status Assigned nor becomes the fallback value.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.Register("HasError", typeof(bool), typeof(ShortcutTextBoxInputBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// Starts as Unassigned. ShortcutTextConverter turns this value into the text the box
        /// displays.
        /// </summary>
        public static readonly DependencyProperty ShortcutInputStatusProperty =
            DependencyProperty.Register("ShortcutInputStatus", typeof(ShortcutInputStatus),
                typeof(ShortcutTextBoxInputBehavior),
                new PropertyMetadata(ShortcutInputStatus.Unassigned));

        /// <summary>
        /// Supplies the modifier state for each key-down event. The parameterless constructor reads
        /// it from the event's keyboard device.
        /// </summary>
        private readonly Func<KeyEventArgs, ModifierKeys> _modifierKeysProvider;

        /// <summary>
        /// _tmpKey and _tmpModifiers hold the combination staged on key down until the matching key
        /// up commits it.
        /// </summary>
        private Key _tmpKey;
        private ModifierKeys _tmpModifiers;

        /// <summary>
        /// Set on a key down of Escape alone, and consumed by the next committing key up.
        /// </summary>
        private bool _isAbortingAssignment;
        private ShortcutCombination _lastGoodShortcutCombination;
        /// <summary>
        /// The status that RevertShortcutInputStatus restores. Only SetShortcutInputStatus updates
        /// it.
        /// </summary>
        private ShortcutInputStatus _previousInputStatus;
        /// <summary>
        /// Re-entrancy guard, because moving the caret raises SelectionChanged again.
        /// </summary>
        private bool _settingCaretManually;

        public ShortcutCombination ShortcutCombination
        {
            get => (ShortcutCombination)GetValue(ShortcutCombinationProperty);
            set => SetValue(ShortcutCombinationProperty, value);
        }

        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        public ShortcutInputStatus ShortcutInputStatus
        {
            get => (ShortcutInputStatus)GetValue(ShortcutInputStatusProperty);
            set => SetValue(ShortcutInputStatusProperty, value);
        }

        public ShortcutTextBoxInputBehavior()
        :this((KeyEventArgs e) => e.KeyboardDevice.Modifiers, () => Keyboard.FocusedElement)
        {}

        public ShortcutTextBoxInputBehavior(Func<KeyEventArgs, ModifierKeys> modifierKeysProvider, Func<IInputElement> getFocusedElement)
        {
            _modifierKeysProvider = modifierKeysProvider;
        }

        protected override void OnAttached()
        {
            AssociatedObject.PreviewKeyDown += OnAttachedTextBoxPreviewKeyDown;
            AssociatedObject.PreviewKeyUp += OnAttachedTextBoxPreviewKeyUp;
            AssociatedObject.GotKeyboardFocus += OnAttachedTextBoxGotKeyboardFocus;
            AssociatedObject.LostKeyboardFocus += OnAttachedTextBoxLostKeyboardFocus;
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
            AssociatedObject.Loaded += AssociatedObject_Loaded;

            // Keeps the user from dragging text out of the textbox.
            DataObject.AddCopyingHandler(AssociatedObject, CopyingHandler);
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // The status is assigned directly rather than through SetShortcutInputStatus, so the
            // value a later revert returns to is left unchanged.
            if (AssociatedObject.DataContext is IShortcut shortcut)
            {
                if (shortcut.Key != Key.None)
                {
                    ShortcutInputStatus = ShortcutInputStatus.Assigned;
                }
            }
        }

        private void AssociatedObject_SelectionChanged(object sender, RoutedEventArgs e)
        {      
            // This conditional logic fixes a bug in .net 4.6.  If the SelectionChanged event fires during initial load,
            // it's possible for the textbox to not have a Text value yet.  This gets around the error of "Value
            // does not fall within the expected range" that would otherwise occur and potentially crash camtasia
            if (AssociatedObject != null && !_settingCaretManually)
            {
                // The flag makes the nested SelectionChanged caused by the next line skip its
                // work. Any selection the user makes therefore collapses to a caret at the end of
                // the text.
                _settingCaretManually = true;
                AssociatedObject.CaretIndex = AssociatedObject.Text.Length;
                e.Handled = true;
                _settingCaretManually = false;
            }
        }

        private void CopyingHandler(object sender, DataObjectCopyingEventArgs e)
        {
            // Only drag-and-drop copies are cancelled. Ordinary clipboard copies, where IsDragDrop
            // is false, still go through.
            if(e.IsDragDrop)
            {
                e.CancelCommand();
            }
        }

        protected override void OnDetaching()
        {
            // Removes every handler OnAttached added, including the copying handler, so a detached
            // TextBox keeps no reference to this behavior.
            AssociatedObject.PreviewKeyDown -= OnAttachedTextBoxPreviewKeyDown;
            AssociatedObject.PreviewKeyUp -= OnAttachedTextBoxPreviewKeyUp;
            AssociatedObject.GotKeyboardFocus -= OnAttachedTextBoxGotKeyboardFocus;
            AssociatedObject.LostKeyboardFocus -= OnAttachedTextBoxLostKeyboardFocus;
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
            DataObject.RemoveCopyingHandler(AssociatedObject, CopyingHandler);
        }

        /// <summary>
        /// Sets the status and records it as the one to return to. Loaded and the focus handler
        /// assign directly, which is what lets AwaitingInput be undone later.
        /// </summary>
        private void SetShortcutInputStatus(ShortcutInputStatus shortcutInputStatus)
        {
            ShortcutInputStatus = shortcutInputStatus;
            _previousInputStatus = shortcutInputStatus;
        }

        private void RevertShortcutInputStatus()
        {
            ShortcutInputStatus = _previousInputStatus;
            _previousInputStatus = ShortcutInputStatus;
        }

        /// <summary>
        /// For example, committing Delete gives an empty combination, which shows Unassigned and
        /// pushes focus out of the box. Committing Ctrl+S shows Assigned only if HasError is false
        /// at that moment.
        /// </summary>
        private void OnShortcutCombinationChanged(ShortcutCombination newValue)
        {
            if (newValue.Key == Key.None && newValue.Modifiers == ModifierKeys.None)
            {
                SetShortcutInputStatus(ShortcutInputStatus.Unassigned);
                Keyboard.ClearFocus();
            }
            else if (!HasError)
            {
                SetShortcutInputStatus(ShortcutInputStatus.Assigned);
            }
        }

        private bool IsIgnoredKey(Key key)
        {
            // Tab is left unhandled so focus can still move. A lone modifier is only picked up
            // through _modifierKeysProvider when a main key goes down, and its release commits
            // nothing, so letting go of Ctrl after Ctrl+S keeps Ctrl+S.
            if (key == Key.Tab
                || key == Key.LeftCtrl
                || key == Key.RightCtrl
                || key == Key.LeftAlt
                || key == Key.RightAlt
                || key == Key.LeftShift
                || key == Key.RightShift
                || key == Key.LWin
                || key == Key.RWin)
            {
                return true;
            }

            return false;
        }

        private void OnAttachedTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = ShortcutHelper.GetKey(e);

            if (IsIgnoredKey(key))
            {
                e.Handled = false;
                return;
            }

            // Marked handled so the TextBox never types the pressed character.
            e.Handled = true;

            ModifierKeys keyboardModifiers = _modifierKeysProvider(e);

            // Only Escape with no modifiers aborts. Shift+Escape is staged and committed like any
            // other combination.
            _isAbortingAssignment = key == Key.Escape && keyboardModifiers == ModifierKeys.None;

            // Delete or Backspace alone stages an empty combination, which clears the shortcut on
            // key up. Ctrl+Delete is staged as an ordinary shortcut.
            if ((key == Key.Delete || key == Key.Back) && keyboardModifiers == ModifierKeys.None)
            {
                _tmpKey = Key.None;
                _tmpModifiers = ModifierKeys.None;
                return;
            }

            _tmpKey = key;
            _tmpModifiers = keyboardModifiers;
        }

        private void OnAttachedTextBoxPreviewKeyUp(object sender, KeyEventArgs e)
        {
            Key key = ShortcutHelper.GetKey(e);

            if (IsIgnoredKey(key))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;

            // The staged Escape is discarded. Clearing focus triggers the lost-focus handler,
            // which reverts the status as well.
            if (_isAbortingAssignment)
            {
                _isAbortingAssignment = false;
                Keyboard.ClearFocus();
                RevertShortcutInputStatus();
                return;
            }

            // The staged values are committed even if no key down was seen in this box since they
            // were last set.
            ShortcutCombination = new ShortcutCombination(_tmpKey, _tmpModifiers);
            // Only a combination accepted while HasError is false becomes the fallback restored
            // when focus is lost with an error.
            if (!HasError)
            {
                SetLastGoodState();
            }
        }

        private void OnAttachedTextBoxGotKeyboardFocus(object sender, RoutedEventArgs e)
        {
            SetLastGoodState();
            // The status is assigned directly, so _previousInputStatus still holds the status from
            // before focus. Escape or losing focus brings that status back.
            ShortcutInputStatus = ShortcutInputStatus.AwaitingInput;
        }

        private void OnAttachedTextBoxLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            // Focus that moves to an element inside the TextBox does not count as leaving it.
            if (!AssociatedObject.IsKeyboardFocusWithin)
            {
                RevertShortcutInputStatus();
                if (HasError)
                {
                    // Restoring the combination runs OnShortcutCombinationChanged again. An empty
                    // fallback therefore shows Unassigned.
                    RevertToPreviousGoodState();
                }
            }
        }

        private void SetLastGoodState()
        {
            // Kind of dumb. TwoWay Binding to dependency properties requires us to store the good values locally...
            _lastGoodShortcutCombination = ShortcutCombination;
        }

        private void RevertToPreviousGoodState()
        {
            // ... then set the desired values here.
            ShortcutCombination = _lastGoodShortcutCombination;
        }
    }
}
