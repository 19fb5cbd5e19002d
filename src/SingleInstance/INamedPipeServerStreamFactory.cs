/*
 * Creates a named pipe server stream for a given pipe name.
 */
namespace WPFSharedFiles.SingleInstance
{
    public interface INamedPipeServerStreamFactory
    {
        INamedPipeServerStream CreateNamedPipeServerStream(string pipeName);
    }
}
