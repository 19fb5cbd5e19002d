/*
 * Shared names for native and managed crash-report directories, plus a submission token constant.
 */
namespace WPFSharedFiles.CrashReporting
{
    public static class CrashReportingDefines
    {
        public const string NativeCrashDirectory = "CrashReportingNative";
        public const string ManagedCrashDirectory = "CrashReporting";
        public const string SubmissionToken = "<SUBMISSION_TOKEN>";
    }
}
