using System;
using System.Reflection;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Delegate Log Class
    /// </summary>
    public class LogHelper : ILogHelper
    {
        private static readonly string ThisFile;
        private readonly ILogger m_logger;

        static LogHelper()
        {
            // Captured once for the default contextToIgnore. The value is then not used by the
            // constructor that receives it.
            ThisFile = SourceInfo.CurrentSourceFile();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">the class/type on which this logger is being used</param>
        public LogHelper(Type type)
            : this(type, ThisFile)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">the logger name in dotted notation</param>
        public LogHelper(string name)
            : this(name, ThisFile)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">the class/type on which this logger is being used</param>
        /// <param name="contextToIgnore">this defines a filepath/directory prefix (generally base directory for the code to ignore in log output.</param>
        public LogHelper(Type type, string contextToIgnore)
            : this(type.FullName, contextToIgnore)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">the logger name in dotted notation</param>
        /// <param name="contextToIgnore">this defines a filepath/directory prefix (generally base directory for the code to ignore in log output.</param>
        public LogHelper(string name, string contextToIgnore)
        {
            // The logger name is the type's full name for the Type overloads, for example
            // "Nortenia.Commons.Util.ConfigBroker`1[...]" for a generic type.
            m_logger = LoggerFactory.Default.LoggerFor(name);
        }


        /// <summary>
        /// Log an error which is an exception. Note that log4net will extract the detailed info from the Exception
        /// object automatically. 
        /// </summary>
        public void LogError(int rfErrorCode, Exception ex)
        {
            LogError(rfErrorCode, string.Empty, ex);
        }

        public void LogError(int rfErrorCode, string description)
        {
            LogError(rfErrorCode, description, (Exception) null);
        }


        /// <summary>
        /// The message is "context Nortenia Error Code = N", plus exception details when present.
        /// Logging failures are swallowed so that error reporting never throws.
        /// </summary>
        public void LogError(int rfErrorCode, string context, Exception ex)
        {
            try
            {
                string rfErrorMessage = context + " " + ErrorCodeToMessage(rfErrorCode);
                string msg = ex == null ? rfErrorMessage : FormatErrorMessage(rfErrorMessage, ex);

                m_logger.Error(msg);
            }
            catch
            {
                // Just catch as it might not be able to log for possibly unexpected
                // reasons. (eg  RF-11399 SecurityException is thrown when using lib in an ASPX page)
            }
        }


        private static string ErrorCodeToMessage(int code)
        {
            return "Nortenia Error Code = " + code;
        }

        /// <summary>
        /// Shared path for the string overloads. It swallows any exception raised while formatting
        /// or writing.
        /// </summary>
        private void LogError(ILogger logger, string msg, Exception ex)
        {
            try
            {
                if (ex == null)
                {
                    // Straightforward error with no exception.
                    logger.Error(msg);
                }
                else
                {
                    string msgWithEx = FormatErrorMessage(msg, ex);
                    logger.Error(msgWithEx);
                }
            }
            catch
            {
                // Just catch as it might not be able to log for possibly unexpected
                // reasons. (eg  RF-11399 SecurityException is thrown when using lib in an ASPX page)
            }
        }


        /// <summary>
        /// Log simple errors.
        /// </summary>
        public void LogError(string msg)
        {
            LogError(m_logger, msg, null);
        }

        /// <summary>
        /// Log an error with a user-supplied exception.
        /// </summary>
        public void LogError(string msg, Exception ex)
        {
            LogError(m_logger, msg, ex);
        }

        public void LogError(ErrorInfo err)
        {
            LogError(m_logger, err.ToString(), null);
        }

        public void LogErrorFormat(string msg, params object[] args)
        {
            LogError(StringUtility.SafeFormat(msg, args));
        }

        public void LogErrorFormat(Exception ex, string msg, params object[] args)
        {
            LogError(StringUtility.SafeFormat(msg, args), ex);
        }

        public void LogErrorFormat(ErrorInfo err, string msg, params object[] args)
        {
            string formattedMsg = StringUtility.SafeFormat(msg, args);
            var errInfo = err.ToString();
            // Produces "formatted message: error info".
            LogErrorFormat("{0}: {1}", formattedMsg, errInfo);
        }

        private string FormatErrorMessage(string context, Exception ex)
        {
            // Unwraps one level only, so the log shows the exception thrown by the invoked method
            // rather than the reflection wrapper.
            if (ex is TargetInvocationException)
            {
                ex = ex.InnerException;
            }

            // Reads AppInfo.Current, so a replaced instance from SetAppAssembly is reflected here.
            string msg = StringUtility.SafeFormat(
                "{0}, Process ID = {1}, Exception Type = {2}, Message = {3}\n  Stack Trace: {4}",
                context,
                AppInfo.Current.ProcessId,
                ex.GetType(),
                ex.Message,
                ex.StackTrace
                );
            return msg;
        }


        /// <summary>
        /// Log simple warnings.
        /// </summary>
        public void LogWarning(string msg)
        {
            // Unlike the error overloads, the warning, debug and info methods do not catch
            // exceptions from the logger.
            m_logger.Warn(msg);
        }


        public void LogWarningFormat(string msg, params object[] args)
        {
            string formattedMsg = StringUtility.SafeFormat(msg, args);
            m_logger.Warn(formattedMsg);
        }

        /// <summary>
        /// Generic debug logger.
        /// </summary>
        public void LogDebug(string msg)
        {
            m_logger.Debug(msg);
        }

        public void LogDebugFormat(string msg, params object[] args)
        {
            string formattedMsg = StringUtility.SafeFormat(msg, args);
            m_logger.Debug(formattedMsg);
        }

        /// <summary>
        /// For logging things (eg describing validation stages) that aren't strictly debugs.
        /// </summary>
        /// <param name="msg"></param>
        public void LogInfo( string msg )
        {
            m_logger.Info( msg );
        }


        public void LogInfoFormat( string msg, params object[] args )
        {
            string formattedMsg = StringUtility.SafeFormat( msg, args );
            m_logger.Info( formattedMsg );
        }

        /// <summary>
        /// Log a message at application startup to simplify diagnostic analysis.
        /// </summary>
        public void LogAppStartup()
        {
            string msg =
                StringUtility.SafeFormat(
                    "AppStartup {0}, Process ID = {1:d}, Version = {2}, ClickOnce = {3} , Executable Path = {4}",
                    AppInfo.Current.ProductName,
                    AppInfo.Current.ProcessId,
                    AppInfo.Current.ProductVersion,
                    AppInfo.Current.IsClickOnceApp,
                    AppInfo.Current.ExecutablePath);
            m_logger.Info(msg);
        }

        /// <summary>
        /// Log a message at application shutdown to simplify diagnostic analysis.
        /// </summary>
        public void LogAppShutdown()
        {
            // ShutdownType is whatever the application last assigned, and Normal if it never
            // assigned one.
            string msg =
                StringUtility.SafeFormat(
                    "AppShutdown: {0}, Process ID = {1:d}, ShutdownType = {2}",
                    AppInfo.Current.ProductName,
                    AppInfo.Current.ProcessId,
                    AppInfo.Current.ShutdownType);
            m_logger.Info(msg);
        }
    }
}
