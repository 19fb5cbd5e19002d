/*
 * Supplies, as a string, the mutex name used by the single-instance code.
 */
namespace WPFSharedFiles.SingleInstance
{
    public interface IMutexNameProvider
    {
        string GetMutexName();
    }
}
