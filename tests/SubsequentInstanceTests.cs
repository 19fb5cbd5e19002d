/*
 * Exercises the subsequent-instance side of single-instance startup: forwarding command-line
 * arguments over a named pipe to a first instance, and logging failures or showing them to the
 * user. Each test builds a fresh PipeName whose GUID suffix keeps pipe names apart between tests.
 * Output is recorded through the logger and displayer fields, which xUnit recreates for every test
 * because it constructs a new class instance per test.
 */
using System;
using System.IO.Pipes;
using System.Threading.Tasks;
using Example;
using WPFSharedFiles.SingleInstance;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class SubsequentInstanceTests
    {
        /// <summary>
        /// Gives the pipe receiver and SubsequentInstance the same unique name through
        /// IMutexNameProvider.
        /// </summary>
        private class PipeName : IMutexNameProvider
        {
            public string Name { get; } = "WPFSharedFiles.Tests." + Guid.NewGuid().ToString("N");

            public string GetMutexName() => Name;
        }

        /// <summary>
        /// Makes pipe creation fail so the test reaches the path that shows the dialog.
        /// </summary>
        private class ThrowingFactory : INamedPipeClientStreamFactory
        {
            public INamedPipeClientStream CreateNamedPipeClientStream(string pipeName) => throw new InvalidOperationException();
        }

        private readonly RecordingLogger _logger = new RecordingLogger();
        private readonly RecordingDialogDisplayer _displayer = new RecordingDialogDisplayer();

        [Fact]
        public async Task PassesNonEmptyArgumentsOneALineToTheFirstInstance()
        {
            var pipeName = new PipeName();
            // The receiver starts on a background task before anything is sent, so something is
            // listening on the name when the client connects.
            var received = Task.Run(() => Program.ReceiveArgs(pipeName.Name));

            new SubsequentInstance(pipeName, new NamedPipeClientStreamFactory(), _logger, _displayer)
                .PassArgsToFirstInstance(new[] { "first", "", "second file.txt" });

            // Racing against a ten-second delay keeps a hung receiver from blocking the run
            // forever, and the winning task must be the receiver.
            Assert.Same(received, await Task.WhenAny(received, Task.Delay(TimeSpan.FromSeconds(10))));
            // The empty argument is dropped, and the argument containing a space arrives whole.
            Assert.Equal(new[] { "first", "second file.txt" }, await received);
            Assert.Empty(_logger.Exceptions);
        }

        [Fact]
        public void WithNoFirstInstanceLogsWithoutBotheringTheUser()
        {
            new SubsequentInstance(new PipeName(), new NamedPipeClientStreamFactory(), _logger, _displayer)
                .PassArgsToFirstInstance(new[] { "a" });

            // No server listens on the fresh name, so the connection attempt times out; the test
            // expects this to be logged without any dialog.
            Assert.IsType<TimeoutException>(Assert.Single(_logger.Exceptions));
            Assert.Equal(0, _displayer.Shown);
        }

        [Fact]
        public void WhenThePipeCannotBeMadeLogsAndShowsTheDialog()
        {
            new SubsequentInstance(new PipeName(), new ThrowingFactory(), _logger, _displayer)
                .PassArgsToFirstInstance(new[] { "a" });

            Assert.IsType<InvalidOperationException>(Assert.Single(_logger.Exceptions));
            Assert.Equal(1, _displayer.Shown);
        }

        [Fact]
        public void SynchronizedServerStreamForwardsToThePipe()
        {
            using (var server = new NamedPipeServerStreamWrapper(new PipeName().Name, PipeDirection.In, 1,
                PipeTransmissionMode.Byte, PipeOptions.None, 0, 0, null))
            {
                // The test casts the result of Synchronized back to the wrapper type and checks
                // that it still exposes the pipe's readability and underlying instance.
                var synchronized = (NamedPipeServerStreamWrapper)server.Synchronized(server);

                Assert.True(synchronized.CanRead);
                Assert.NotNull(synchronized.StreamInstance);
            }
        }
    }
}
