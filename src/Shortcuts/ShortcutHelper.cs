using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using NeverTranslateNS;
using WPFSharedFiles.Properties;
using ObsaDex.Win32;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// Static helper class that provides functionality for serializing/deserializing keyboard shortcuts
	/// </summary>
	public static class ShortcutHelper
	{
		/// <summary>
		/// The string used to separate our key value from modifiers when written out
		/// </summary>
		private static readonly string _shortcutSeparator = NeverTranslateClass.NeverTranslate("||");
		/// <summary>
		/// Serializes a ShortcutCombination to a localized comma-separated string.
		/// </summary>
		/// <param name="shortcut">the key/modifier combination that defines the shortcut</param>
		/// <returns>a comma-separated list of shortcut values i.e.: Left||Control</returns>
		public static string SerializeShortcutToString(ShortcutCombination shortcut)
		{
			// A shortcut with no key serializes to empty, even when modifiers are set. Loading
			// empty gives EmptyShortcut again.
			if (shortcut == null || shortcut.Key == Key.None)
			{
				return string.Empty;
			}

			var keyConverter = new KeyConverter();
			var keyText = keyConverter.ConvertToInvariantString(shortcut.Key);

			var modifierConverter = new ModifierKeysConverter();
			var modifierText = modifierConverter.ConvertToInvariantString(shortcut.Modifiers);

			// ModifierKeys.None converts to empty text. The separator is then left out, so "A" and
			// "A||Control" are both valid stored forms.
			if (string.IsNullOrEmpty(modifierText))
			{
				return keyText;
			}
			
			return keyText + _shortcutSeparator + modifierText;
		}

		/// <summary>
		/// Deserializes a string from SerializeShortcutToString(...) to a ShortcutCombination object
		/// </summary>
		/// <param name="shortcutString">the text created with above method</param>
		/// <returns>a ShortcutCombination which represents the two-part nature of a keyboard shortcut</returns>
		public static ShortcutCombination SerializeShortcutFromString(string shortcutString)
		{

			if(string.IsNullOrEmpty(shortcutString))
			{
				return ShortcutCombination.EmptyShortcut;
			}

			// Split with the "||" separator. More than one separator yields three or more parts
			// and is rejected below as EmptyShortcut.
			var splitShortcut = shortcutString.Split(new[] { _shortcutSeparator }, StringSplitOptions.None);
			if(splitShortcut.Length < 1 || splitShortcut.Length > 2) // key + modifier are always a pair
			{
				return ShortcutCombination.EmptyShortcut;
			}

			var keyString = splitShortcut.Length >= 1 ? splitShortcut[0] : string.Empty;
			var modifierString = splitShortcut.Length >= 2 ? splitShortcut[1] : string.Empty;

			try
			{
				var keyConverter = new KeyConverter();
				// The key is parsed as invariant text, matching the invariant output of
				// SerializeShortcutToString. Unknown names throw and are caught below.
				var key = (Key)keyConverter.ConvertFromInvariantString(keyString);

				// A lone Shift, Ctrl or Alt key is rejected so that it can never be stored as the
				// main key of a shortcut.
				if (IsValidModifierKey(key))
				{
					return ShortcutCombination.EmptyShortcut;
				}

				var modifiers = ModifierKeys.None;
				// For Key.None the modifier text is ignored, so a stored "None||Control" loads
				// with no modifiers.
				if (key != Key.None)
				{
					var modifierConverter = new ModifierKeysConverter();
					modifiers = (ModifierKeys)modifierConverter.ConvertFromInvariantString(modifierString);
				}

				return new ShortcutCombination(key, modifiers);
			}
			catch (SystemException)
			{
				return ShortcutCombination.EmptyShortcut;
			}
		}

		/// <summary>
		/// Determines if a Key value is also a valid modifier key
		/// </summary>
		/// <param name="key">the Key to test</param>
		/// <returns>true if both a <see cref="Key"/> and a <see cref="ModifierKeys"/></returns>
		public static bool IsValidModifierKey(Key key)
		{
			return key == Key.LeftShift
				|| key == Key.RightShift
				|| key == Key.LeftCtrl
				|| key == Key.RightCtrl
				|| key == Key.LeftAlt
				|| key == Key.RightAlt;
		}

		/// <summary>
		/// A separator is added only between tokens. For example, Ctrl then A gives "Ctrl", the
		/// separator resource, then "A".
		/// </summary>
		private static void AddToken(this StringBuilder sb, string token)
		{
			if (sb.Length > 0) sb.Append(Resources.IDS_CombineModifierAndKeyChar);
			sb.Append(token);
		}

		private static string KeyToString(Key key)
		{
			int vk = KeyInterop.VirtualKeyFromKey(key);
			// MapVirtualKeyW with mode 0 returns a scan code. Shifting it left 16 bits places it
			// in the bit position GetKeyNameTextW expects.
			uint scanCode = (uint)User32.MapVirtualKeyW((uint)vk, 0) << 16;
			StringBuilder sb = new StringBuilder(260);
			// A return of 0 means no name was found, so the buffer is replaced by the enum name.
			if (User32.GetKeyNameTextW(scanCode, sb, 260) == 0)
			{
				sb.Clear();
				sb.Append(key.ToString());
			}

			string s = sb.ToString();
			return ShouldUseTitleCase(s) ? ToTitleCase(s) : s;
		}

		private static bool ShouldUseTitleCase(string keyText)
		{
			// Single characters such as "A" stay as they are. Only all-caps multi-character names
			// like "ENTER" become title case, for example "Enter".
			if (keyText.Length <= 1) return false;
			return keyText.All(c => char.IsLetter(c) && char.IsUpper(c) || !char.IsLetter(c));
		}

		private static string ToTitleCase(string keyText)
		{
			// Casing follows the current keyboard input language rather than the UI culture.
			var currentCulture = InputLanguageManager.Current.CurrentInputLanguage;
			var lower = currentCulture.TextInfo.ToLower(keyText);
			return currentCulture.TextInfo.ToTitleCase(lower);
		}

		private static void AddKey(this StringBuilder sb, Key key)
		{
			// no need to include Key.None
			if (key == Key.None) return;
			// Special keys write their own token. Every other key falls back to the OS key name.
			if (!AddSpecialKey(sb, key)) AddToken(sb, KeyToString(key));
		}

		private static bool AddSpecialKey(StringBuilder sb, Key key)
		{
			// transform "D0...D9" keys to "0...9"
			if (key >= Key.D0 && key <= Key.D9)
			{
                // We only want the ID here - not a UI string.
                // ReSharper disable once LocalizableElement
                AddToken(sb, Convert.ToString(key - Key.D0));
				return true;
			}

			// transform appropriate numpad keys to something more human-readable
			switch (key)
			{
				case Key.LWin:
				case Key.RWin: AddToken(sb, Resources.IDS_Keystroke_Win); break;
				case Key.Next: AddToken(sb, Resources.IDS_Keystroke_PageDown); break;
				case Key.Prior: AddToken(sb, Resources.IDS_Keystroke_PageUp); break;
				case Key.Insert: AddToken(sb, Resources.IDS_Keystroke_Insert); break;
				case Key.Delete: AddToken(sb, Resources.IDS_Keystroke_Delete); break;
				case Key.Home: AddToken(sb, Resources.IDS_Keystroke_Home); break;
				case Key.End: AddToken(sb, Resources.IDS_Keystroke_End); break;
				case Key.Up: AddToken(sb, Resources.IDS_Keystroke_Up); break;
				case Key.Down: AddToken(sb, Resources.IDS_Keystroke_Down); break;
				case Key.Left: AddToken(sb, Resources.IDS_Keystroke_Left); break;
				case Key.Right: AddToken(sb, Resources.IDS_Keystroke_Right); break;
				case Key.Add: AddToken(sb, NeverTranslateClass.NeverTranslate("+")); break;
				case Key.Subtract: AddToken(sb, NeverTranslateClass.NeverTranslate("-")); break;
				case Key.Multiply: AddToken(sb, NeverTranslateClass.NeverTranslate("*")); break;
				case Key.Divide: AddToken(sb, NeverTranslateClass.NeverTranslate("/")); break;
				case Key.Decimal: AddToken(sb, NeverTranslateClass.NeverTranslate(".")); break;
				default:
					return false;
			}

			return true;
		}

		private static void AddModifiers(this StringBuilder sb, ModifierKeys modifierKey)
		{
			// Modifiers are always written in the order Ctrl, Alt, Shift, whatever order they were
			// pressed in.
			if (modifierKey.HasFlag(ModifierKeys.Control))
			{
				AddKey(sb, Key.LeftCtrl);
			}
			if (modifierKey.HasFlag(ModifierKeys.Alt))
			{
				AddKey(sb, Key.LeftAlt);
			}
			if (modifierKey.HasFlag(ModifierKeys.Shift))
			{
				#region hack for German: Shift -> "Umsch"
				// TFS58752 - modifier-shift values differ between EN and DE
				// ("Shift" vs "Umschalt"), which creates an inconsistency: the
				// shortcut window says Umschalt, which we put into the settings, 
				// but the settings deserializer wants "Umsch" before it's happy.
				string keyText = KeyToString(Key.LeftShift);
				// The long German Shift name is shortened to "Umsch" so the displayed text matches
				// what the settings reader accepts.
				if (keyText.Equals(NeverTranslateClass.NeverTranslate("Umschalt"), StringComparison.OrdinalIgnoreCase))
				{
					keyText = NeverTranslateClass.NeverTranslate("Umsch"); // "deutsch": this hack needed to complete settings process
				}
				AddToken(sb, keyText);
				#endregion
			}
		}

		/// <summary>
		/// Converts a keystroke (keyboard key + keyboard modifiers) into a string. This is needed to
		/// generate consistent strings for conversion between strings and the ShortcutCombination object.
		/// </summary>
		/// <remarks>
		/// I wanted a reusable way to convert keystrokes into strings independent of the string->object serialize
		/// so it was isolated here. The added benefit to this is that I could add little actions like if a key
		/// includes no modifiers, it's not possible to press to keys at the same time and therefore the modifier
		/// portion of a key/modifier combination should be null. So I added a check for the None keys == null cases
		/// </remarks>
		/// <param name="key">The key of a key-modifier set</param>
		/// <param name="modifierKeys">The modifier of a key-modifier set</param>
		/// <returns>a localized string of the key values</returns>
		public static string KeystrokeToString(Key key, ModifierKeys modifierKeys)
		{
			var sb = new StringBuilder();
			AddModifiers(sb, modifierKeys);
			// A pressed modifier key is shown only through the modifier tokens, so holding Ctrl
			// alone gives just the Ctrl token.
			if (!IsValidModifierKey(key)) AddKey(sb, key);
			return sb.ToString();
		}

		/// <summary>
		/// Returns the actual key code from a KeyEventArgs (SystemKey or Key). The reason this is needed
		/// is that KeyboardEventArgs consider pressing and alt a System even
		/// </summary>
		/// <remarks>
		/// See this link for an explanation why it's broken this way:
		/// http://blogs.msdn.com/b/mfussell/archive/2005/11/14/492647.aspx
		/// </remarks>
		/// <param name="e">the event that is being returned that holds the key</param>
		/// <returns>either the "Key" value or "SystemKey" value, which ever one isn't None</returns>
		public static Key GetKey(KeyEventArgs e)
		{
			// Keys pressed with Alt arrive as Key.System, with the real key in SystemKey.
			return (e.Key != Key.System) ? e.Key : e.SystemKey;
		}
	}
}
