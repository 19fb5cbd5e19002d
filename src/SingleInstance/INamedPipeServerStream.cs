/*
 * Named pipe server stream using the Begin/End pattern: BeginWaitForConnection starts waiting, and
 * EndWaitForConnection completes that wait using the returned IAsyncResult.
 */
using System;
using SystemInterface.IO;

namespace WPFSharedFiles.SingleInstance
{
    public interface INamedPipeServerStream : IStream, IDisposable
    {
        IAsyncResult BeginWaitForConnection(AsyncCallback callback, object state);
        void EndWaitForConnection(IAsyncResult asyncResult);
    }
}
