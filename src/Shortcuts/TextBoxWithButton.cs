/*
 * A TextBox whose control template is expected to add a button. The four dependency properties
 * carry the button's visibility, content, style and command for the template to bind to. The
 * static constructor makes WPF look up a default style keyed to this type instead of the plain
 * TextBox style, so that style must supply the template. The template part attributes name the
 * button and the text host the template should contain.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WPFSharedFiles.Shortcuts
{
    [TemplatePart(Name = "PART_Button", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(FrameworkElement))]
    public class TextBoxWithButton : TextBox
    {

        /// <summary>
        /// Defaults to Visible, unlike the other three button properties, which default to null.
        /// </summary>
        public static readonly DependencyProperty ButtonVisibilityProperty =
            DependencyProperty.Register("ButtonVisibility", typeof(Visibility), typeof(TextBoxWithButton),
                new PropertyMetadata(Visibility.Visible));

        public Visibility ButtonVisibility
        {
            get => (Visibility)GetValue(ButtonVisibilityProperty);
            set => SetValue(ButtonVisibilityProperty, value);
        }

        public static readonly DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(object), typeof(TextBoxWithButton), new PropertyMetadata(null));

        public object ButtonContent
        {
            get => GetValue(ButtonContentProperty);
            set => SetValue(ButtonContentProperty, value);
        }

        public static readonly DependencyProperty ButtonStyleProperty =
            DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(TextBoxWithButton), new PropertyMetadata(null));

        public Style ButtonStyle
        {
            get => (Style)GetValue(ButtonStyleProperty);
            set => SetValue(ButtonStyleProperty, value);
        }

        /// <summary>
        /// Nothing in this class runs the command. It takes effect only if the template's button
        /// binds to it.
        /// </summary>
        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register("ButtonCommand", typeof(ICommand), typeof(TextBoxWithButton), new PropertyMetadata(null));

        public ICommand ButtonCommand
        {
            get => (ICommand)GetValue(ButtonCommandProperty);
            set => SetValue(ButtonCommandProperty, value);
        }

        static TextBoxWithButton()
        {
            // Without this override, the control would keep TextBox's default style and show no
            // button.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxWithButton),
                new FrameworkPropertyMetadata(typeof(TextBoxWithButton)));
        }

        /// <summary>
        /// Only defers to TextBox. PART_Button is never fetched here, so the button works solely
        /// through template bindings.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
