/*
 * Logging contract with error, warning, debug and info levels; each has plain and format-string
 * overloads, errors also take an exception or an int code, plus application startup and shutdown
 * entries.
 */
using System;

namespace Nortenia.CommonInterfaces
{
	public interface ILogHelper
	{
		void LogError(int rfErrorCode, Exception ex);
		void LogError(int rfErrorCode, string context, Exception ex);
		void LogError(string msg);
		void LogError(string msg, Exception ex);
		void LogErrorFormat(string msg, params object[] args);		
		void LogErrorFormat(Exception ex, string msg, params object[] args);
		void LogWarning(string msg);
		void LogWarningFormat(string msg, params object[] args);
		void LogDebug(string msg);
		void LogDebugFormat(string msg, params object[] args);
		void LogInfo(string msg);
		void LogInfoFormat(string msg, params object[] args);
		void LogAppStartup();
		void LogAppShutdown();
	}
}
