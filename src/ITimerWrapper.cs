/*
 * Timer abstraction with a Tick event and start/stop control, plus a factory that builds one from
 * an interval and, optionally, a dispatcher priority.
 */
using System;
using System.Windows.Threading;

namespace WPFSharedFiles
{
    public interface ITimerWrapper
    {
        event EventHandler Tick;
        void StartTimer();
        void StopTimer();
        TimeSpan Interval { get; set; }
        bool IsEnabled { get; }
    }

    public interface ITimerWrapperFactory
    {
        ITimerWrapper Create(TimeSpan interval);
        ITimerWrapper Create(DispatcherPriority priority, TimeSpan interval);
    }
}
