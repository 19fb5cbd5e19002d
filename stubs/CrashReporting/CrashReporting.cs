// Stand-in for the maker's managed crash-reporting library and its crash service (can't be had).
// The reporter that the factory makes writes each unhandled exception of the AppDomain, with the
// product name and attributes, into a file under CachedCrashDataFullPath, then raises
// CrashDetected. It has no feedback dialog and sends nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace CrashReporting
{
    public class CrashReporterParameters
    {
        public BitmapSource ProductBitmap { get; set; }
        public string CachedCrashDataFullPath { get; set; }
        public string SubmissionToken { get; set; }
        public bool SendCrashLater { get; set; }
        public string ProductName { get; set; }
        public Uri PrivacyPolicyUrl { get; set; }
        public Uri SupportPageUrl { get; set; }
        public Uri ContactPageUrl { get; set; }
        public Dictionary<string, string> AdditionalAttributes { get; } = new Dictionary<string, string>();
    }

    public interface ICrashReporter
    {
        event EventHandler CrashDetected;

        void Initialize();

        void GetCrashFeedback(ref bool sendCrash, ref string comments, ref string name, ref string email);
    }

    public class CrashReporterFactory
    {
        public ICrashReporter Create(CrashReporterParameters parameters)
        {
            return new FileCrashReporter(parameters);
        }

        private class FileCrashReporter : ICrashReporter
        {
            private readonly CrashReporterParameters _parameters;

            public FileCrashReporter(CrashReporterParameters parameters)
            {
                _parameters = parameters;
            }

            public event EventHandler CrashDetected;

            public void Initialize()
            {
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            }

            private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
            {
                Directory.CreateDirectory(_parameters.CachedCrashDataFullPath);
                var lines = new[] { _parameters.ProductName }
                    .Concat(_parameters.AdditionalAttributes.Select(a => a.Key + ": " + a.Value))
                    .Concat(new[] { e.ExceptionObject.ToString() });
                File.WriteAllLines(Path.Combine(_parameters.CachedCrashDataFullPath,
                    "crash-" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + ".txt"), lines);
                CrashDetected?.Invoke(this, EventArgs.Empty);
            }

            public void GetCrashFeedback(ref bool sendCrash, ref string comments, ref string name, ref string email)
            {
            }
        }
    }
}
