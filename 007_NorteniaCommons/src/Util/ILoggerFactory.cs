/*
 * Declares a logger factory that returns loggers by name, associates a given logger with a type or
 * a type name, and configures logging from a file.
 */
using System;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.Util
{
    public interface ILoggerFactory
    {
        ILogger LoggerFor( string name );
        void LoggerFor( Type type, ILogger helper );
        void LoggerFor( string type, ILogger helper );
        /// <summary>
        /// This overload also takes a logs directory and a base log file name along with the
        /// configuration file.
        /// </summary>
        void ConfigureAndWatch( IFileInfo fileInfo, IDirectoryInfo logsDir, string baseLogFileName );
        void ConfigureAndWatch( IFileInfo fileInfo );
    }
}
