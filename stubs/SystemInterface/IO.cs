// Stand-in for the SystemInterface package (not served here): the file-system and stream
// interfaces the library calls through, with only the members it calls.
using System.IO;

namespace SystemInterface.IO
{
    public interface IPath
    {
        string GetFullPath(string path);
    }

    public interface IDirectory
    {
        bool Exists(string path);
    }

    public interface IStream
    {
        Stream StreamInstance { get; }

        void Close();
    }
}
