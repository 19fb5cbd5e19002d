/*
 * Abstraction for launching a process described by a ProcessStartInfo.
 */
using System.Diagnostics;

namespace WPFSharedFiles
{
    public interface IProcessWrapper
    {
        void Start(ProcessStartInfo processStartInfo);
    }
}
