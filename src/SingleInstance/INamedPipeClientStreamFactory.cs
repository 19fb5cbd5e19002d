/*
 * Creates a named pipe client stream for a given pipe name.
 */
namespace WPFSharedFiles.SingleInstance
{
    public interface INamedPipeClientStreamFactory
    {
        INamedPipeClientStream CreateNamedPipeClientStream(string pipeName);
    }
}
