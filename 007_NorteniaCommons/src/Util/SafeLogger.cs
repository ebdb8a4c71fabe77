/*
 * Wraps another ILogger so that a failure while writing a log entry never reaches the caller. Each
 * level method forwards through LogSafely, which discards any exception, including one from a null
 * inner logger.
 */
using System;

namespace Nortenia.Commons.Util
{
    public class SafeLogger : ILogger
    {
        private readonly ILogger m_logger;

        public SafeLogger(ILogger logger)
        {
            m_logger = logger;
        }


        private void LogSafely(Action<ILogger> logAction)
        {
            try
            {
                logAction.Invoke(m_logger);
            }
            catch (Exception)
            {
                // we're safe, consume the exception.
            }
        }

        public void Error(string msg)
        {
            LogSafely(x => x.Error(msg));
        }

        public void Warn(string msg)
        {
            LogSafely(x => x.Warn(msg));
        }

        public void Debug(string msg)
        {
            LogSafely(x => x.Debug(msg));
        }

        public void Info(string msg)
        {
            LogSafely(x => x.Info(msg));
        }
    }
}
