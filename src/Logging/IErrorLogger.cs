/*
 * Error logging contract. The Caller attributes make the compiler fill in the calling file, member
 * and line, so callers pass only a message or an exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace WPFSharedFiles.Logging
{
    public interface IErrorLogger
    {
        void LogError(string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0);
        void LogException(Exception e, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0);
    }
}
