/*
 * Abstraction over a WPF Window: show, hide, close, state, position, content and lifecycle events.
 * Closing carries CancelEventArgs, so a handler can cancel the close. In WPF the native handle
 * returned by GetHwnd exists only from SourceInitialized on.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace WPFSharedFiles.Wrappers
{
    public interface IWindow
    {
        void Show();
        void Hide();
        void Close();
        bool Activate();
        bool Focus();
        IntPtr GetHwnd();
        WindowState WindowState { get; set; }
        WindowStartupLocation WindowStartupLocation { get; set; }
        object DataContext { get; set; }
        Dispatcher Dispatcher { get; }
        object Content { get; set; }

        event CancelEventHandler Closing;
        event EventHandler Closed;
        event EventHandler SourceInitialized;
        event RoutedEventHandler Loaded;
        double Left { get; set; }
        double Top { get; set; }
        bool IsActive { get; }
    }
}
