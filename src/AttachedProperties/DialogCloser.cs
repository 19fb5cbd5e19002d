/*
 * Lets a binding close a dialog: setting the attached DialogResult on a Window runs
 * DialogResultChanged, which copies the value into Window.DialogResult, and WPF then closes a
 * window shown with ShowDialog.
 */
using System.Windows;

namespace WPFSharedFiles.AttachedProperties
{
    public static class DialogCloser
    {
        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }

        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult",
            typeof(bool?),
            typeof(DialogCloser),
            new PropertyMetadata(DialogResultChanged));

        private static void DialogResultChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Non-Window targets are ignored. WPF runs this callback only when the value changes,
            // so setting the same value twice has no effect.
            if (d is Window window)
                window.DialogResult = e.NewValue as bool?;
        }

        public static bool? GetDialogResult(Window target)
        {
            return (bool?)target.GetValue(DialogResultProperty);
        }
    }
}
