/*
 * Recolors a shape to show whether the attached window is active. When the window's native handle
 * first exists (SourceInitialized), a hook is added to its message procedure. Each WM_NCACTIVATE
 * then sets FlashShape.Fill to ActiveBrush or InactiveBrush according to wParam. Detaching removes
 * the hook again.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Xaml.Behaviors;

namespace WPFSharedFiles.AttachedBehaviors
{
    public class FlashOnClickOffWindowBehavior : Behavior<Window>
    {
        /// <summary>
        /// Win32 message sent when a window's frame and title bar switch between active and
        /// inactive drawing.
        /// </summary>
        private const int WM_NCACTIVATE = 0x86;

        public static readonly DependencyProperty FlashShapeProperty =
             DependencyProperty.Register("FlashShape",
                                          typeof(Shape), typeof(FlashOnClickOffWindowBehavior),
                                          new PropertyMetadata(null));

        /// <summary>
        /// Both brushes default to black, so the shape shows no change until at least one brush is
        /// set.
        /// </summary>
        public static readonly DependencyProperty ActiveBrushProperty =
             DependencyProperty.Register("ActiveBrush",
                                          typeof(SolidColorBrush), typeof(FlashOnClickOffWindowBehavior),
                                          new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        public static readonly DependencyProperty InactiveBrushProperty =
             DependencyProperty.Register("InactiveBrush",
                                          typeof(SolidColorBrush), typeof(FlashOnClickOffWindowBehavior),
                                          new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        protected override void OnAttached()
        {
            // The hook needs the native window handle, which does not exist until
            // SourceInitialized.
            AssociatedObject.SourceInitialized += OnSourceInitialized;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SourceInitialized -= OnSourceInitialized;
            // The handle is zero if the window never created a native window, and then no hook was
            // ever added.
            IntPtr hwnd = new WindowInteropHelper(AssociatedObject).Handle;
            if (hwnd != IntPtr.Zero)
            {
                HwndSource.FromHwnd(hwnd)?.RemoveHook(WndProc);
            }
        }

        public Shape FlashShape
        {
            get => (Shape)GetValue(FlashShapeProperty);
            set => SetValue(FlashShapeProperty, value);
        }

        public SolidColorBrush ActiveBrush
        {
            get => (SolidColorBrush)GetValue(ActiveBrushProperty);
            set => SetValue(ActiveBrushProperty, value);
        }

        public SolidColorBrush InactiveBrush
        {
            get => (SolidColorBrush)GetValue(InactiveBrushProperty);
            set => SetValue(InactiveBrushProperty, value);
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(AssociatedObject).Handle;
            if (hwnd != IntPtr.Zero)
            {
                HwndSource.FromHwnd(hwnd)?.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_NCACTIVATE)
            {
                // A nonzero wParam means the frame is being drawn active; zero means inactive.
                bool isAppActive = wParam != IntPtr.Zero;
                FlashShape.Fill = isAppActive ? ActiveBrush : InactiveBrush;
            }

            // handled stays false, so the message still reaches normal processing and the frame
            // repaints as usual.
            return IntPtr.Zero;
        }
    }
}
