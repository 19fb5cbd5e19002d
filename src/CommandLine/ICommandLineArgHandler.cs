/*
 * Contract for a handler that receives a command-line argument array.
 */
namespace WPFSharedFiles.CommandLine
{
    public interface ICommandLineArgHandler
    {
        void HandleArgs(string[] args);
    }
}
