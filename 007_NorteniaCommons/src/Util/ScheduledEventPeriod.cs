using System;
using System.Text;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// declaration for schedule event period. It can be used to declare the datetime value
    /// for a scheduled event
    /// </summary>
    public class ScheduledEventPeriod
    {
        /// <summary>
        /// create a default object
        /// </summary>
        public ScheduledEventPeriod()
        {
            // Marks a period with no day or times. ToString returns "unspecified" and the other
            // fields keep their defaults.
            isUnspecified = true;
        }

        /// <summary>
        /// create a EventPeriod object
        /// </summary>
        /// <param name="dayOfWeek">the day to schedule on</param>
        /// <param name="startTime">event period start time</param>
        /// <param name="endTime">event period end time</param>
        public ScheduledEventPeriod(DayOfWeek dayOfWeek, TimeOfDay startTime, TimeOfDay endTime)
            : this(dayOfWeek, startTime, endTime, TimeZone.CurrentTimeZone)
        {
        }

        /// <summary>
        /// create a EventPeriod object
        /// </summary>
        /// <param name="dayOfWeek">the day to be scheduled on</param>
        /// <param name="startTime">event period start time</param>
        /// <param name="endTime">event period end time</param>
        /// <param name="timezone">time zone</param>
        public ScheduledEventPeriod(DayOfWeek dayOfWeek, TimeOfDay startTime, TimeOfDay endTime, TimeZone timezone)
        {
            isUnspecified = false;
            this.dayOfWeek = dayOfWeek;
            this.startTime = startTime;
            this.endTime = endTime;
            this.timezone = timezone;
        }

        public bool IsUnspecified
        {
            get { return isUnspecified; }
        }

        /// <summary>
        /// returns a human readable format of the EventPeriod
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (isUnspecified)
            {
                return "unspecified";
            }

            StringBuilder buf = new StringBuilder();

            // Produces text such as "Monday 09:00-17:00 <zone>". Each part uses its own ToString,
            // so the exact text depends on TimeOfDay and TimeZone.
            buf.Append(dayOfWeek).
                Append(" ").
                Append(startTime).
                Append("-").
                Append(endTime).
                Append(" ").
                Append(timezone);


            return buf.ToString();
        }

        private DayOfWeek dayOfWeek;
        private TimeOfDay startTime;
        private TimeOfDay endTime;
        private TimeZone timezone;
        private bool isUnspecified = false;
    }
}
