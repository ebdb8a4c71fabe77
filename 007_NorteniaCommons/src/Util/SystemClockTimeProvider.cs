using System;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Time provider backed by the system clock.
    /// </summary>
    public class SystemClockTimeProvider : ITimeProvider
    {
        public DateTime Now()
        {
            // Local time, not UTC.
            return DateTime.Now;
        }
    }
}
