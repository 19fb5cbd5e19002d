/*
 * Checks CrashReporter against a fake that is both the native crash-handler factory and the
 * handler that factory makes. The tests then see exactly what the reporter does to the handler:
 * where it initializes it, whether it subscribes to and unsubscribes from feedback, and whether it
 * disposes it.
 */
using System;
using CrashReportingInteropDependencies;
using WPFSharedFiles.CrashReporting;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class CrashReporterTests
    {
        private class FakeCrashHandler : IInteropCrashHandler, IInteropCrashHandlerFactory
        {
            public string CachePath;
            public bool Disposed;

            public event EventHandler<GetCrashFeedbackEventArgs> GetCrashFeedback;

            /// <summary>
            /// True while any GetCrashFeedback handler is subscribed; the second test relies on it
            /// to see the reporter unsubscribe.
            /// </summary>
            public bool HasFeedbackHandler => GetCrashFeedback != null;

            /// <summary>
            /// Returns itself, so the handler the reporter uses is the same object the test
            /// inspects.
            /// </summary>
            public IInteropCrashHandler Create() => this;

            /// <summary>
            /// Records only the cache path and ignores the submission token.
            /// </summary>
            public void Initialize(string cachePath, string submissionToken) => CachePath = cachePath;

            public void PreventNextDump()
            {
            }

            public void Dispose() => Disposed = true;
        }

        [Fact]
        public void NativeReportingInitializesTheHandlerAtTheNativeCachePath()
        {
            var handler = new FakeCrashHandler();

            new CrashReporter(handler).InitializeNativeCrashReporting();

            Assert.Equal(CrashReportingPathProvider.NativeCachePath, handler.CachePath);
            Assert.True(handler.HasFeedbackHandler);
        }

        [Fact]
        public void DisposeUnhooksAndDisposesTheHandler()
        {
            var handler = new FakeCrashHandler();
            var crashReporter = new CrashReporter(handler);
            crashReporter.InitializeNativeCrashReporting();

            crashReporter.Dispose();

            Assert.False(handler.HasFeedbackHandler);
            Assert.True(handler.Disposed);
        }
    }
}
