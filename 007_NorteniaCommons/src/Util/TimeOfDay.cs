using System;
using System.Text;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// This class represents a time of day.  The class is overly trivial and makes no use of the
    /// framework classes toolset for dates and timespans, but avoids the 'day' issue with those classes,
    /// i.e. that there is a date component associated with them and every instances must carry the baggage
    /// for things like day of week, month, etc..
    /// </summary>
    public struct TimeOfDay
    {
        /// <summary>
        /// Hours are not padded and minutes are padded to two digits, so 9:05 prints as "9:05".
        /// </summary>
        private static readonly String FORMAT_STRING_24HOUR = "{0:0}:{1:00}";

        private int hoursSinceMidnight;

        private int minutesIntoTheHour;

        /// <summary>
        /// This constructor parses an instance of TimeOfDay from a string of the format HH:MM.  
        /// </summary>
        /// <param name="timeOfDayString">In the format HH:MM. The hours is expressed on a
        /// 24 hour clock.</param>
        /// <exception cref="ArgumentException">if the string was null,
        /// or not in the correct format.</exception> 
        public TimeOfDay( String timeOfDayString )
        {
            if ( timeOfDayString == null ) {
                throw new ArgumentNullException( "Invalid argument (null) for time of day string.  Should be in the format 'hh:mm'" );
            }

            // The split is on ':' only, so "12:30:00" gives three parts and is rejected.
            String[] parts = timeOfDayString.Split( new char[] { ':' } );

            // The hours and minutes below are parsed before being range-checked. A non-integer
            // throws ArgumentException, and a value out of range throws
            // ArgumentOutOfRangeException.
            if ( parts.Length != 2 ) {
                throw new ArgumentException( "Invalid format for time of day string (" + timeOfDayString + ").  Should be in the format 'hh:mm'" );
            }

            // TryParse accepts surrounding whitespace and a sign, so " 7:05" parses, while "-1:00"
            // fails the range check.
            hoursSinceMidnight = validatedHours( strToInt( parts[ 0 ], "hours" ) );
            minutesIntoTheHour = validatedMinutes( strToInt( parts[ 1 ], "minutes" ) );
        }

        /// <summary>
        /// Constructs an instance from the relevant integral component values.
        /// </summary>
        /// <param name="hoursSinceMidnight">Meaning precisely what it says, on a 24 hour clock.</param>
        /// <param name="minutesIntoTheHour">Precisely.</param>
        public TimeOfDay( int hoursSinceMidnight, int minutesIntoTheHour )
        {
            // The default struct value, which bypasses validation, is 0:00 and is itself valid.
            this.hoursSinceMidnight = validatedHours( hoursSinceMidnight );
            this.minutesIntoTheHour = validatedMinutes( minutesIntoTheHour );
        }

        /// <summary>
        /// String conversion for the object instance. Returns the values
        /// in the 24 hour clock format.
        /// </summary>
        /// <returns>A string value.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat( FORMAT_STRING_24HOUR, hoursSinceMidnight, minutesIntoTheHour );

            return sb.ToString();
        }

        /// <summary>
        /// The hour property, has no gui manifestation.
        /// </summary>
        /// <value>An integer value between 0 and 23.</value>
        /// <exception cref="ArgumentOutOfRangeException">if value is set to a value
        /// outside the valid range.</exception>
        public int Hours
        {
            get { return hoursSinceMidnight; }
            set { hoursSinceMidnight = validatedHours( value ); }
        }

        /// <summary>
        /// The minutes property, has no gui manifestation.
        /// </summary>
        /// <returns>An integer value between 0 and 59.</returns>
        /// <exception cref="ArgumentOutOfRangeException">if value is set to a value
        /// outside the permitted range.</exception>
        public int Minutes
        {
            get { return minutesIntoTheHour; }
            set { minutesIntoTheHour = validatedMinutes( value ); }
        }

        private static int validatedHours( int hours )
        {
            // The valid range is 0 to 23 inclusive, so 24:00 is rejected.
            if ( hours < 0 || hours > 23 ) {
                throw new ArgumentOutOfRangeException( "Value for hours (" + hours + ") must be between 0 and 23." );
            }
            return hours;
        }

        private static int validatedMinutes( int minutes )
        {
            if ( minutes < 0 || minutes > 59 ) {
                throw new ArgumentOutOfRangeException( "Value for minutes (" + minutes + ") must be between 0 and 59." );
            }
            return minutes;
        }

        private static int strToInt( String sval, String paramName )
        {
            int ival;
            if ( !int.TryParse( sval, out ival ) ) {
                throw new ArgumentException( "Invalid, non-integer, value (" + sval + ") for " + paramName );
            }
            return ival;
        }
    }

}
