/*
 * Abstraction over a WPF Dispatcher. As with Dispatcher, Invoke runs the delegate and returns its
 * result, BeginInvoke only queues it, and CheckAccess tells whether the caller is on the
 * dispatcher's thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace WPFSharedFiles.Services
{
    public interface IDispatcherService
    {
        void Invoke(Action action);
        void Invoke(Action action, DispatcherPriority priority);
        T Invoke<T>(Func<T> func);
        T Invoke<T>(Func<T> func, DispatcherPriority priority);
        void BeginInvoke(Action action);
        void BeginInvoke(Action action, DispatcherPriority priority);
        void BeginInvokeIfNecessary(Action action, DispatcherPriority priority);
        bool CheckAccess();
        void DoEvents();
        Task WaitForApplicationIdleAsync();
    }
}
