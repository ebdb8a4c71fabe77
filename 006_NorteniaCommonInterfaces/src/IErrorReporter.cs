using System;
using System.Threading;

namespace Nortenia.CommonInterfaces
{
	/// <summary>
	/// Handles errors both for the user and for the log.
	/// </summary>
	public interface IErrorReporter
	{
		/// <summary>
		/// Display the error in a user friendly manner and log it somewhere.
		/// </summary>
		void ReportError(Exception ex);
		bool ContinueAfterError { get; set; }		
	
		/// <summary>
		/// Log the error, but don't disturb anyone!
		/// </summary>
		void ReportErrorSilently(Exception ex, ILogHelper logger, string format, params object[] args);

		/// <summary>
		/// The first handler matches ThreadExceptionEventArgs from UI-thread exceptions; the second
		/// matches AppDomain UnhandledExceptionEventArgs from any thread.
		/// </summary>
		void OnUnhandledException(object sender, ThreadExceptionEventArgs e);
		void OnNonGuiUnhandledException(object sender, UnhandledExceptionEventArgs e);
	}
}
