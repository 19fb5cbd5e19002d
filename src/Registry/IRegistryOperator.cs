/*
 * Backs up a recorder registry entry to a file, or deletes it.
 */
namespace WPFSharedFiles.Registry
{
    public interface IRegistryOperator
    {
        bool BackUpRecorderRegistryEntry(string filePath);
        void DeleteRecorderRegistryEntry();
    }
}
