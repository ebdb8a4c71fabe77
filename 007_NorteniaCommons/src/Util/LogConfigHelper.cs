using log4net;
using log4net.Appender;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Runtime adjustments to the log4net configuration.
    /// </summary>
    public static class LogConfigHelper
    {
        public static class AppenderNames
        {
            public const string ROLLING_FILE = "RollingFile";
        }

        /// <summary>
        /// Change the name of the rolling log file
        /// </summary>
        /// <param name="newFilename">new filename</param>
        /// <returns>was the filename change successful</returns>
        public static bool ChangeRollingLogFileName(string newFilename)
        {
            return ChangeLogFileName(AppenderNames.ROLLING_FILE, newFilename);
        }

        /// <summary>
        /// Change the name of the specified log fileappender
        /// </summary>
        /// <param name="appenderName">name of the fileappender to change</param>
        /// <param name="newFilename">new filename</param>
        /// <returns>was the filename change successful</returns>
        public static bool ChangeLogFileName(string appenderName, string newFilename)
        {
            var repo = LogManager.GetRepository();

            // The name comparison is ordinal and case-sensitive. Only the first FileAppender with
            // that name is changed.
            foreach (var appender in repo.GetAppenders())
            {
                if(appender.Name.CompareTo(appenderName) == 0 && appender is FileAppender)
                {
                    var rfa = (FileAppender) appender;
                    rfa.File = newFilename;
                    // ActivateOptions is required for log4net to close the old file and open the
                    // new one. Setting File alone does not switch files.
                    rfa.ActivateOptions();
                    return true;
                }
            }
            return false;
        }
    }
}
