/*
 * Builds TimeSpan values from a single unit count and formats a TimeSpan as readable text.
 */
using System.Text;

namespace Nortenia.Commons.Util
{
    public static class TimeSpanUtility
    {
        /// <summary>
        /// Each builder passes n into one slot of the days-hours-minutes-seconds-milliseconds
        /// constructor, which carries overflow into larger units, so Milliseconds(1500) equals 1.5
        /// seconds.
        /// </summary>
        public static System.TimeSpan Milliseconds( int n )
        {
            return new System.TimeSpan( 0, 0, 0, 0, n );
        }

        public static System.TimeSpan Seconds( int n )
        {
            return new System.TimeSpan( 0, 0, 0, n, 0 );
        }

        public static System.TimeSpan Minutes( int n )
        {
            return new System.TimeSpan( 0, 0, n, 0, 0 );
        }

        public static System.TimeSpan Hours( int n )
        {
            return new System.TimeSpan( 0, n, 0, 0, 0 );
        }

        public static System.TimeSpan Days( int n )
        {
            return new System.TimeSpan( n, 0, 0, 0, 0);
        }

        /// <summary>
        /// Returns a formatted string version of the timespan (which is typically messy as hell)
        /// </summary>
        public static string ToNiceString( System.TimeSpan ts )
        {
            // Each part is written only when positive, so zero and negative parts are left out.
            // For 1 day, 2 hours, 0 minutes, 5 seconds and 30 ms the result is "1 days, 2 hours, 5
            // seconds, 30 ms"; a zero span gives an empty string.
            var builder = new StringBuilder();

            if ( ts.Days > 0 ) {
                builder.AppendFormat( "{0:d} days, ", ts.Days );
            }

            if ( ts.Hours > 0 ) {
                builder.AppendFormat( "{0:d} hours, ", ts.Hours );
            }

            if ( ts.Minutes > 0 ) {
                builder.AppendFormat( "{0:d} minutes, ", ts.Minutes );
            }

            if ( ts.Seconds > 0 ) {
                builder.AppendFormat( "{0:d} seconds", ts.Seconds );
            }

            if ( ts.Milliseconds > 0 ) {
                builder.AppendFormat( ", {0:d} ms", ts.Milliseconds );
            }

            return builder.ToString();
        }
    }
}
