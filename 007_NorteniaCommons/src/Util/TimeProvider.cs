/*
 * Replaceable global clock: Now asks Current, which starts as the system clock provider and is
 * restored to it by Reset.
 */
using System;

namespace Nortenia.Commons.Util
{
    public static class TimeProvider
    {
        public static ITimeProvider Current { get; set; }

        static TimeProvider()
        {
            Reset();
        }

        public static void Reset()
        {
            Current = new SystemClockTimeProvider();
        }

        public static DateTime Now
        {
            get { return Current.Now(); }
        }
    }
}
