using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using CamtasiaRedirects;
using CrashReporting;
using CrashReportingInteropDependencies;
using WPFSharedFiles.Paths;
using EditionConstantsCS;
using NeverTranslateNS;

namespace WPFSharedFiles.CrashReporting
{
    /// <summary>
    /// Crash reporter to be used with Camtasia Studio wpf applications.
    /// </summary>
    /// <remarks>
    /// This class wraps the managed and native crash reporters.
    /// For managed crash reporting, the class creates a ICrashReporter object which encompasses all
    /// of the functionality needed for managed crash reporting and exposes the resulting CrashReport
    /// by invoking a generic crash reporter needed by other parts of the Camtasia Studio Application.
    /// For native crash reporting, the class creates a IInteropCrashHandler object.
    /// </remarks>
    public class CrashReporter : IDisposable
    {
        private readonly IInteropCrashHandlerFactory _nativeCrashReporterFactory;
        private ICrashReporter _managedCrashReporter;
        private IInteropCrashHandler _nativeCrashReporter;

        public CrashReporter(IInteropCrashHandlerFactory nativeCrashReporterFactory)
        {
            _nativeCrashReporterFactory = nativeCrashReporterFactory ?? throw new ArgumentNullException(nameof(nativeCrashReporterFactory));
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_managedCrashReporter != null)
                {
                    _managedCrashReporter.CrashDetected -= ManagedCrashReporter_CrashDetected;
                }
                if (_nativeCrashReporter != null)
                {
                    _nativeCrashReporter.GetCrashFeedback -= NativeCrashReporter_GetCrashFeedback;
                }
                // Event handlers are detached before disposal so no callback reaches this object
                // afterwards; the managed reporter is not disposed here.
                _nativeCrashReporter?.Dispose();
            }
        }
        
        private void InitializeManagedCrashReporting()
        {
			// The icon must exist as an application resource; GetResourceStream throws or returns
			// null otherwise.
			using(var stream = Application.GetResourceStream(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/CamStudio.ico"))).Stream)
			{
			    var crashReporterFactory = new CrashReporterFactory();
			    var crashReporterParameters = new CrashReporterParameters {
			        ProductBitmap = BitmapFrame.Create(stream),
			        CachedCrashDataFullPath = CrashReportingPathProvider.ManagedCachePath,
			        SubmissionToken = "<crash-reporter-submission-token>",
			        SendCrashLater = false,
			        ProductName = "Camtasia",
			        PrivacyPolicyUrl = RedirectHelper.FormRedirectUri(CamtasiaURLTargets.TSC_URL_TARGET_CAMSTUDIO_OBSADEX_PRIVACY),  
					SupportPageUrl = RedirectHelper.FormRedirectUri(CamtasiaURLTargets.TSC_URL_TARGET_CAMSTUDIO_LEARNING_TECH_SUPPORT),
					ContactPageUrl = RedirectHelper.FormRedirectUri(CamtasiaURLTargets.TSC_URL_TARGET_CAMSTUDIO_OBSADEX_CONTACT)
			    };
			    crashReporterParameters.AdditionalAttributes.Add(NeverTranslateClass.NeverTranslate("Edition"), EditionConstants.EditionName);
			    _managedCrashReporter = crashReporterFactory.Create(crashReporterParameters);
                // The handler is attached before Initialize so crashes detected during
                // initialization are still routed.
                _managedCrashReporter.CrashDetected += ManagedCrashReporter_CrashDetected;
                _managedCrashReporter.Initialize();
			}
        }

        /// <summary>
        /// Handler to modify the behavior of the native crash reporting module due to an exception being caught by the managed crash reporter module.
        /// </summary>
        private void ManagedCrashReporter_CrashDetected(object sender, EventArgs e)
        {
            // Stops the native module from writing a second dump for a crash the managed module
            // already reports; assumes native reporting was initialized, otherwise this throws.
            _nativeCrashReporter.PreventNextDump();
        }

        public void InitializeNativeCrashReporting()
        {
            _nativeCrashReporter = _nativeCrashReporterFactory.Create();
            _nativeCrashReporter.GetCrashFeedback += NativeCrashReporter_GetCrashFeedback;
            _nativeCrashReporter.Initialize(CrashReportingPathProvider.NativeCachePath, "<crash-reporter-submission-token>");
        }

        private void NativeCrashReporter_GetCrashFeedback(object sender, GetCrashFeedbackEventArgs e)
        {
            var sendCrash = e.SendCrash;
            var comments = e.Comments;
            var name = e.Name;
            var email = e.Email;
            // Properties cannot be passed by ref, so values are copied to locals and written back
            // afterwards.
            _managedCrashReporter.GetCrashFeedback(ref sendCrash, ref comments, ref name, ref email);
            e.SendCrash = sendCrash;
            e.Comments = comments;
            e.Name = name;
            e.Email = email;
        }

        /// <summary>
        /// Managed first: native feedback and dump suppression both call into the managed reporter.
        /// </summary>
        public void InitializeCrashReporting()
        {
            InitializeManagedCrashReporting();
            InitializeNativeCrashReporting();
        }
    }

    /// <summary>
    /// Provider of resources relevant to crash reporting.
    /// </summary>
    /// <remarks>
    /// The static members provided by this class rely on the static members of the CamtasiaPathProvider
    /// class provided by WPFSharedFiles. This class exists to provide abstraction around file paths and
    /// resource loads.
    /// </remarks>
    public static class CrashReportingPathProvider
    {
        /// <summary>
        /// Native and managed caches use separate folders under local app data.
        /// </summary>
        public static string NativeCachePath { get; } = Path.Combine(CamtasiaPathProvider.LocalAppData, CrashReportingDefines.NativeCrashDirectory);
        
        public static string ManagedCachePath { get; } = Path.Combine(CamtasiaPathProvider.LocalAppData, CrashReportingDefines.ManagedCrashDirectory);
    }
}
