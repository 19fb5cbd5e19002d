/*
 * Writes errors and exceptions through Trace.TraceError together with the caller's file, member
 * and line, which the compiler fills into the optional parameters.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace WPFSharedFiles.Logging
{
    /// <summary>
    /// Writes each error, with its caller's file, member and line, through <see cref="Trace"/>.
    /// </summary>
    public class ErrorLogger : IErrorLogger
    {
        public void LogError(string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Trace.TraceError("{0} ({1}, {2}, line {3})", msg, callerFilePath, callerMemberName, callerLineNumber);
        }

        public void LogException(Exception e, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Passes its own caller values on explicitly; if they were left out, the compiler
            // would fill them with this method's location instead of the real caller's.
            LogError(e.ToString(), callerFilePath, callerMemberName, callerLineNumber);
        }
    }
}
