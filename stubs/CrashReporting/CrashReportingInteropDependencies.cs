// Stand-in for the maker's native crash-handler interop library (can't be had): only the
// interfaces, since the library's caller hands in the native handler's factory.
using System;

namespace CrashReportingInteropDependencies
{
    public interface IInteropCrashHandlerFactory
    {
        IInteropCrashHandler Create();
    }

    public interface IInteropCrashHandler : IDisposable
    {
        event EventHandler<GetCrashFeedbackEventArgs> GetCrashFeedback;

        void Initialize(string cachePath, string submissionToken);

        void PreventNextDump();
    }

    public class GetCrashFeedbackEventArgs : EventArgs
    {
        public bool SendCrash { get; set; }
        public string Comments { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }
}
