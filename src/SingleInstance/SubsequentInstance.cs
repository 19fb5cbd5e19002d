using System;
using System.IO;
using WPFSharedFiles.Logging;

namespace WPFSharedFiles.SingleInstance
{
	/// <summary>
	/// Performs functionality needed by subsequent instances of this application
	/// </summary>
	public class SubsequentInstance
	{
		private readonly IMutexNameProvider _mutexNameProvider;
		private readonly INamedPipeClientStreamFactory _namedPipeClientStreamFactory;
		private readonly IErrorLogger _errorLogger;
		private readonly ISingleInstanceDialogDisplayer _singleInstanceDialogDisplayer;

		/// <summary>
		/// Default constructor
		/// </summary>
		public SubsequentInstance(IMutexNameProvider mutexNameProvider, INamedPipeClientStreamFactory namedPipeClientStreamFactory, IErrorLogger errorLogger, ISingleInstanceDialogDisplayer singleInstanceDialogDisplayer)
		{
			_mutexNameProvider = mutexNameProvider ?? throw new ArgumentNullException(nameof(mutexNameProvider));
			_namedPipeClientStreamFactory = namedPipeClientStreamFactory ?? throw new ArgumentNullException(nameof(namedPipeClientStreamFactory));
			_errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
			_singleInstanceDialogDisplayer = singleInstanceDialogDisplayer ?? throw new ArgumentNullException(nameof(singleInstanceDialogDisplayer));
		}

		/// <summary>
		/// Passes the command-line arguments, one at a time, to the first instance of this application
		/// </summary>
		public void PassArgsToFirstInstance(string[] args)
		{
			INamedPipeClientStream namedPipeClientStream = null;
			try
			{
				// The pipe name is the same name used for the single-instance mutex, so both
				// instances derive it from one provider.
				namedPipeClientStream = _namedPipeClientStreamFactory.CreateNamedPipeClientStream(_mutexNameProvider.GetMutexName());
				// Connect waits at most 5000 ms and then throws TimeoutException, which is handled
				// below.
				namedPipeClientStream.Connect((int)TimeSpan.FromSeconds(5).TotalMilliseconds);

				// Disposing the writer also disposes the pipe stream it wraps, which flushes the
				// lines before the pipe closes.
				using (var streamWriter = new StreamWriter(namedPipeClientStream.StreamInstance))
				{
					// StreamWriter constructor now owns the pipe stream, don't close it
					namedPipeClientStream = null;

					// Each argument goes on its own line, so the receiver can split on newlines.
					// Empty arguments are skipped and never sent.
					foreach (var arg in args)
					{
						if (arg.Length > 0)
						{
							streamWriter.WriteLine(arg);
						}
					}
				}
			}
			catch (TimeoutException ex)
			{
				// The first instance is not longer around to get this message
				_errorLogger.LogException(ex);
			}
			catch (IOException ex)
			{
				// The pipe was broken, the first instance is probably gone but we don't know.
				// Not going to bother the user in this case
				_errorLogger.LogException(ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				// I don't really think this can happen, but just log it in case
				_errorLogger.LogException(ex);
				_singleInstanceDialogDisplayer.ShowUnableToCommunicateWithFirstInstanceMessage();
			}
			catch (InvalidOperationException ex)
			{
				// Usually caused from trying to connect on a non-existant pipe
				_errorLogger.LogException(ex);
				_singleInstanceDialogDisplayer.ShowUnableToCommunicateWithFirstInstanceMessage();
			}
			finally
			{
				// This only closes the pipe when the failure happened before the StreamWriter took
				// ownership of it.
				namedPipeClientStream?.Close();
			}
		}
	}
}
