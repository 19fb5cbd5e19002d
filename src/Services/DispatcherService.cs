using System;
using System.Threading.Tasks;
using System.Security.Permissions;
using System.Windows.Threading;

namespace WPFSharedFiles.Services
{
    /// <summary>
    /// This is a very simple wrapper of the Dispatcher.
    /// It is not complete and doesn't check any exceptions perse.  It's purely a naive implmentation
    /// </summary>
    public class DispatcherService : DispatcherObject, IDispatcherService
    {
        public void Invoke(Action action)
        {
            Dispatcher.Invoke(action); 
        }

        public void Invoke(Action action, System.Windows.Threading.DispatcherPriority priority)
        {
            Dispatcher.Invoke(action, priority); 
        }

        public T Invoke<T>(Func<T> func)
        {
            return Dispatcher.Invoke(func); 
        }

        public T Invoke<T>(Func<T> func, System.Windows.Threading.DispatcherPriority priority)
        {
            return Dispatcher.Invoke(func, priority); 
        }

        public void BeginInvoke(Action action)
        {
            Dispatcher.BeginInvoke(action, new object[] { });
        }

        public void BeginInvoke(Action action, System.Windows.Threading.DispatcherPriority priority)
        {
            Dispatcher.BeginInvoke(action, priority, new object[] { }); 
        }

        /// <summary>
        /// Runs synchronously when already on the dispatcher thread. Otherwise the action is queued
        /// and this returns before it runs.
        /// </summary>
        public void BeginInvokeIfNecessary(Action action, DispatcherPriority priority)
        {
            if (CheckAccess())
            {
                action();
            }
            else
            {
                BeginInvoke(action, priority);
            }
        }
        /// <summary>
        /// Pumps the message queue until every item above Background priority has run, by pushing a
        /// nested frame that a queued Background callback ends.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }
        
        bool IDispatcherService.CheckAccess()
        {
            return this.CheckAccess();
        }

        /// <summary>
        /// Setting Continue to false makes PushFrame return.
        /// </summary>
        private static object ExitFrame(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }

        public async Task WaitForApplicationIdleAsync()
        {
            // This task does literally nothing, but through the wonders of the Dispatcher,
            // the awaiter will not be called until application idle (i.e. all of the existing)
            // stuff is done
            await Dispatcher.InvokeAsync(() => { }, DispatcherPriority.ApplicationIdle);

        }
    }
}
