/*
 * Provides test doubles that record what a class reports. The logger keeps every logged exception
 * but drops plain error messages, and the dialog displayer counts how many times its message is
 * shown.
 */
using System;
using System.Collections.Generic;
using WPFSharedFiles.Logging;
using WPFSharedFiles.SingleInstance;

namespace WPFSharedFiles.Tests
{
    public class RecordingLogger : IErrorLogger
    {
        public List<Exception> Exceptions { get; } = new List<Exception>();

        /// <summary>
        /// Plain messages are discarded, so tests can assert only on exceptions passed to
        /// LogException.
        /// </summary>
        public void LogError(string msg, string callerFilePath = "", string callerMemberName = "", int callerLineNumber = 0)
        {
        }

        public void LogException(Exception e, string callerFilePath = "", string callerMemberName = "", int callerLineNumber = 0)
        {
            Exceptions.Add(e);
        }
    }

    public class RecordingDialogDisplayer : ISingleInstanceDialogDisplayer
    {
        public int Shown { get; private set; }

        public void ShowUnableToCommunicateWithFirstInstanceMessage() => Shown++;
    }
}
