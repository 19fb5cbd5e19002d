/*
 * Tests ShortcutCombination equality and ShortcutHelper's conversion to and from text. Equal key
 * and modifiers give equal objects and hash codes, a derived type is never equal, and null is
 * handled on either side of ==. Having no shortcut, or a key of None, gives empty text, and
 * unreadable text gives EmptyShortcut.
 */
using System.Windows.Input;
using WPFSharedFiles.Shortcuts;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class ShortcutTests
    {
        private class DerivedShortcut : ShortcutCombination
        {
            public DerivedShortcut() : base(Key.A, ModifierKeys.Control)
            {
            }
        }

        [Fact]
        public void CombinationsWithTheSameKeyAndModifiersAreEqual()
        {
            var shortcut = new ShortcutCombination(Key.A, ModifierKeys.Control);

            Assert.True(shortcut == new ShortcutCombination(Key.A, ModifierKeys.Control));
            Assert.Equal(shortcut.GetHashCode(), new ShortcutCombination(Key.A, ModifierKeys.Control).GetHashCode());
            Assert.True(shortcut != new ShortcutCombination(Key.A, ModifierKeys.Shift));
            // Same key and modifiers, yet unequal, so Equals also compares the exact runtime type.
            Assert.False(shortcut.Equals(new DerivedShortcut()));
        }

        [Fact]
        public void NullOnEitherSideOfEqualsOperator()
        {
            ShortcutCombination none = null;

            Assert.True(none == null);
            // Null and EmptyShortcut are distinct, and this holds in both argument orders.
            Assert.False(none == ShortcutCombination.EmptyShortcut);
            Assert.False(ShortcutCombination.EmptyShortcut == none);
        }

        [Fact]
        public void NoShortcutSerializesToEmptyText()
        {
            Assert.Equal("", ShortcutHelper.SerializeShortcutToString(null));
            // A key of None counts as no shortcut even when a modifier is set.
            Assert.Equal("", ShortcutHelper.SerializeShortcutToString(new ShortcutCombination(Key.None, ModifierKeys.Control)));
        }

        [Theory]
        [InlineData("")]
        [InlineData("A||Control||Shift")]
        public void UnreadableTextGivesTheEmptyShortcut(string text)
        {
            // Both empty text and this three-part text come back as EmptyShortcut rather than
            // throwing.
            Assert.Equal(ShortcutCombination.EmptyShortcut, ShortcutHelper.SerializeShortcutFromString(text));
        }
    }
}
