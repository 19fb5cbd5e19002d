/*
 * Produces names that avoid collisions, for directories, for files, or for any name tested by a
 * caller-supplied collision predicate.
 */
using System;

namespace WPFSharedFiles
{
    public interface IUniqueNameCreator
    {
        string GetUniqueDirectory(string directoryPath, string folderExtensionToIgnore = null);
        string GetUniqueFileName(string filePath);
        string GetUniqueNameByAppendingNumber(string initialName, Func<string, bool> hasCollision, bool appendingBeforeExtension = true);
    }
}
