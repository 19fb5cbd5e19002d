/*
 * A multi-value converter that picks a shortcut box's display text from the input status and the
 * shortcut text. As a markup extension it can be used inline in XAML, where it returns itself as
 * the converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace WPFSharedFiles.Shortcuts
{
    public class ShortcutTextConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a ShortcutInputStatus and values[1] a string or null; the casts
            // throw on anything else.
            var inputStatus = (ShortcutInputStatus)values[0];
            var shortcutText = (string)values[1];

            string shortcutString;

            switch (inputStatus)
            {
                case ShortcutInputStatus.Unassigned:
                    shortcutString = Properties.Resources.IDS_Shortcuts_AddShortcut;
                    break;
                case ShortcutInputStatus.AwaitingInput:
                    shortcutString = Properties.Resources.IDS_Shortcuts_PressAShortcut;
                    break;
                // Any other status, such as Assigned, shows the shortcut text exactly as given.
                default:
                    shortcutString = shortcutText;
                    break;
            }

            return shortcutString;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion only runs one way, and the bound sources are never updated.
            return new[] { Binding.DoNothing };
        }

    }
}
