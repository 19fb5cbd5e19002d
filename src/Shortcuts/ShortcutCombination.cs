using System.Windows.Input;

namespace WPFSharedFiles.Shortcuts
{
	/// <summary>
	/// Simple class that represents a combination of key/modifier used to form a keyboard shortcut.
	/// </summary>
	public class ShortcutCombination : System.IEquatable<ShortcutCombination>
	{
		/// <summary>
		/// The key in a shortcut combination
		/// </summary>
		public Key Key { get; }

		/// <summary>
		/// The modifiers in a shortcut combination
		/// </summary>
		public ModifierKeys Modifiers { get; }

		/// <summary>
		/// An empty shortcut combination (no shortcut) used for object comparison
		/// </summary>
		public static readonly ShortcutCombination EmptyShortcut = new ShortcutCombination(Key.None, ModifierKeys.None);

		/// <summary>
		/// The default constructor
		/// </summary>
		/// <param name="key">the key value (ie letter/number/enter etc</param>
		/// <param name="modifiers">modifiers (ctrl, alt, shift...)</param>
		public ShortcutCombination(Key key, ModifierKeys modifiers)
		{
			Key = key;
			Modifiers = modifiers;
		}

		/// <summary>
		/// Determines if a shortcut is equal to this specific instance of a shortcut
		/// </summary>
		/// <param name="other">the other object to compare against</param>
		/// <returns>true if they are equal, false if not</returns>
		public bool Equals(ShortcutCombination other)
		{
			// The cast to object avoids calling the overloaded == operator, which would recurse
			// back into Equals.
			if ((object)other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// The exact type must match, so a subclass instance never equals a base instance even
			// when Key and Modifiers agree.
			if (GetType() != other.GetType())
			{
				return false;
			}

			return (Key == other.Key) && (Modifiers == other.Modifiers);
		}

		/// <summary>
		/// Determines equals based on the .Equals interface implementation above. Used by Linq
		/// for comparison operations.
		/// </summary>
		/// <param name="obj">the object to compare against</param>
		/// <returns>true if they are equal, false if not</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ShortcutCombination);
		}

		/// <summary>
		/// The == operator (needed by LINQ)
		/// </summary>
		/// <param name="lhs">left hand side of the == operation</param>
		/// <param name="rhs">right hand side of the == operation</param>
		/// <returns>True if equal, false if not</returns>
		public static bool operator ==(ShortcutCombination lhs, ShortcutCombination rhs)
		{
			// The cast to object keeps this null check from calling this operator again.
			if ((object)lhs == null)
			{
				return (object)rhs == null;
			}

			// compare properties instead of references.
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// The != operator (needed for LINQ)
		/// </summary>
		/// <param name="lhs">left hand side of the != operation</param>
		/// <param name="rhs">right hand size of the != operation</param>
		/// <returns>True if not equal, false if equal</returns>
		public static bool operator !=(ShortcutCombination lhs, ShortcutCombination rhs)
		{
			// need to define this for Linq
			return !(lhs == rhs);
		}

		/// <summary>
		/// Override because we override equals
		/// </summary>
		/// <returns>a usable hashcode</returns>
#pragma warning disable S2328 // "GetHashCode" should not reference mutable fields - false positive, no public setters on Key/Modifiers
		public override int GetHashCode()
#pragma warning restore S2328 // "GetHashCode" should not reference mutable fields
		{
			// XOR of two enum hashes can collide, for example when key and modifier values swap.
			// Equals still separates such cases.
			return Key.GetHashCode() ^ Modifiers.GetHashCode();
		}
	}
}
