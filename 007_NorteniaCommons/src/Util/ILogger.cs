/*
 * Minimal logger with error, warning, debug and info messages.
 */
using System;

namespace Nortenia.Commons.Util
{
	public interface ILogger
	{
		void Error(String msg);
		void Warn(String msg);
		void Debug(String msg);
		void Info(String msg);
	}
}
