/*
 * Stream and disposable abstraction over a named pipe client, with a Connect that takes a timeout.
 */
using SystemInterface.IO;
using System;

namespace WPFSharedFiles.SingleInstance
{
    public interface INamedPipeClientStream : IStream , IDisposable
    {
        void Connect(int timeout);
    }
}
