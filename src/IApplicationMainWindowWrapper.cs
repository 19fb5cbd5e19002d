/*
 * Wraps the application's main window and its handle. A WPF window belongs to its UI thread, so
 * ThreadSafeWindow and ThreadSafeHwnd take a dispatcher to reach it from other threads.
 */
using System.Windows;
using WPFSharedFiles.Services;

namespace WPFSharedFiles
{
    public interface IApplicationMainWindowWrapper
    {
        bool IsVisible { get; }
        Window Window { get; set; }
        System.IntPtr Hwnd { get; }
        Window ThreadSafeWindow(IDispatcherService dispatcher);
        System.IntPtr ThreadSafeHwnd(IDispatcherService dispatcher);
        bool Activate();
        void Unminimize();
        void Minimize();
        void Focus();
        void Close();
        void MinimizeAllWindows();
        Window GetWindow<TWindow>() where TWindow : Window;
    }
}
