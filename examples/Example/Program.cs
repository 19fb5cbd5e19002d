/*
 * Runs as either end of a named-pipe hand-off of command-line arguments, choosing the end by its
 * own arguments. With exactly the single argument "--first" it prints the last argument stored in
 * the current user's registry. It then loops forever: each pass opens a pipe server named by the
 * mutex-name provider, waits for one connection, reads the lines sent as arguments and hands them
 * to ArgHandler, which prints and stores each one. Any other arguments, including none, go to
 * SubsequentInstance together with the same name provider and the client-stream factory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using SystemInterface.Microsoft.Win32;
using WPFSharedFiles.CommandLine;
using WPFSharedFiles.Logging;
using WPFSharedFiles.Registry;
using WPFSharedFiles.SingleInstance;

namespace Example
{
    /// <summary>
    /// The host application's part of the single-instance hand-off: "--first" listens as the first
    /// instance, any other arguments are passed to it as a later instance would.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Sends Trace output, including ErrorLogger's TraceError lines, to the console so that
            // logged errors show up in this example.
            Trace.Listeners.Add(new ConsoleTraceListener());
            var mutexNameProvider = new MutexNameProvider();
            // Only this exact single argument selects the listening side; "--first" followed by
            // anything else is passed on like any other arguments.
            if (args.Length == 1 && args[0] == "--first")
            {
                var handler = new ArgHandler(new RegistryManager(new RegistryWrap(), new ErrorLogger()));
                Console.WriteLine("Kept from before: " + handler.LastArgument);
                // Has no exit: each pass serves one sender, and the next pass builds a new server
                // for the next sender.
                while (true)
                {
                    handler.HandleArgs(ReceiveArgs(mutexNameProvider.GetMutexName()));
                }
            }
            // Reached only when the arguments are not exactly "--first", because the listening
            // branch never returns.
            new SubsequentInstance(mutexNameProvider, new NamedPipeClientStreamFactory(), new ErrorLogger(), new DialogDisplayer())
                .PassArgsToFirstInstance(args);
        }

        /// <summary>
        /// Waits for one later instance to connect and reads the lines it sends, one argument a line.
        /// </summary>
        public static string[] ReceiveArgs(string pipeName)
        {
            using (var server = new NamedPipeServerStreamWrapper(pipeName, PipeDirection.In, 1,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, null))
            {
                // Ending the wait straight after beginning it, with no callback, blocks this
                // thread until a later instance connects.
                server.EndWaitForConnection(server.BeginWaitForConnection(null, null));
                var lines = new List<string>();
                var reader = new StreamReader(server.StreamInstance);
                // Reads until ReadLine returns null, which happens once the sender closes its end.
                // An argument that holds a line break arrives as two arguments, and an empty
                // argument arrives as an empty line.
                for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    lines.Add(line);
                }
                // Gives an empty array when the sender wrote nothing, and HandleArgs then prints
                // and stores nothing.
                return lines.ToArray();
            }
        }
    }

    /// <summary>
    /// The fixed name also serves as the pipe name that ReceiveArgs listens on.
    /// </summary>
    public class MutexNameProvider : IMutexNameProvider
    {
        public string GetMutexName() => "WPFSharedFiles.Example";
    }

    /// <summary>
    /// Prints the arguments that a later instance handed on and keeps the last one in the registry.
    /// </summary>
    public class ArgHandler : ICommandLineArgHandler
    {
        private const string RegistryPath = @"Software\WPFSharedFiles.Example";
        private readonly IRegistryManager _registryManager;

        public ArgHandler(IRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        /// <summary>
        /// Gives "(none)" when nothing has yet been stored under this value name.
        /// </summary>
        public string LastArgument => _registryManager.ReadCurrentUserKey(RegistryPath, "LastArgument", "(none)");

        public void HandleArgs(string[] args)
        {
            // Each argument overwrites the one before it, so only the last argument of a batch
            // stays in the registry.
            foreach (var arg in args)
            {
                Console.WriteLine("Received: " + arg);
                _registryManager.WriteCurrentUserKey(RegistryPath, "LastArgument", arg);
            }
        }
    }

    public class NamedPipeClientStreamFactory : INamedPipeClientStreamFactory
    {
        public INamedPipeClientStream CreateNamedPipeClientStream(string pipeName) => new NamedPipeClientStreamWrapper(pipeName);
    }

    public class NamedPipeClientStreamWrapper : INamedPipeClientStream
    {
        private readonly NamedPipeClientStream _stream;

        public NamedPipeClientStreamWrapper(string pipeName)
        {
            // Server name "." means the local machine; the pipe is output-only to match the
            // listener's inbound-only pipe.
            _stream = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
        }

        public Stream StreamInstance => _stream;

        /// <summary>
        /// The timeout is in milliseconds, as for NamedPipeClientStream.Connect, which throws
        /// TimeoutException if no server accepts in time.
        /// </summary>
        public void Connect(int timeout) => _stream.Connect(timeout);

        public void Close() => _stream.Close();

        public void Dispose() => _stream.Dispose();
    }

    public class DialogDisplayer : ISingleInstanceDialogDisplayer
    {
        public void ShowUnableToCommunicateWithFirstInstanceMessage()
        {
            Console.WriteLine("Unable to communicate with the first instance.");
        }
    }
}
