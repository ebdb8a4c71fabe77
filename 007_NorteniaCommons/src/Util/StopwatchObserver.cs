using System;
using System.Collections.Generic;
using System.Diagnostics;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.EventHandling;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Keeps track of the amount of time spent between observations.  Useful for identifying bottlenecking
    /// in critical code blocks.
    /// </summary>
    public class StopwatchObserver
    {
        /// <summary>
        /// Fired when stopwatch starts. 
        /// </summary>
        public static event EventHandler<ObjectEventArgs<StopwatchObserver>> Started;

        /// <summary>
        /// Fired when stopwatch stops.
        /// </summary>
        public static event EventHandler<ObjectEventArgs<StopwatchObserver>> Stopped;

        /// <summary>
        /// Fired when a new observation is recorded.
        /// </summary>
        public static event EventHandler<ObjectEventArgs<Observation>> AddedObservation;

        /// <summary>
        /// Per-instance timing state. The events above are static and are shared by every observer.
        /// </summary>
        private readonly Stopwatch m_stopwatch = new Stopwatch();
        private readonly List<Observation> m_observations = new List<Observation>();
        ILogHelper m_logger;
        String m_operationName;

        /// <summary>
        /// Elapsed milliseconds at the time of the last observation.
        /// </summary>
        private Int64 m_lastObservationMs = 0;

        /// <summary>
        /// Overriden to print results stored on the stopwatch.
        /// </summary>
        public override string ToString()
        {
            // The total uses the live stopwatch, so calling this before Stop gives a running
            // figure.
            return string.Format("Total time: {0} ms\nObservations:\n{1}", m_stopwatch.ElapsedMilliseconds, this.m_observations.ToArray().ToStringList( Environment.NewLine ) );
        }

        /// <summary>
        /// Creates a stopwatch observer that is ready to record observations.  Call start to start tracking time.
        /// </summary>
        public StopwatchObserver( ILogHelper logger )
        {
            // With no logger given, a NullLogHelper is used, so the logging calls below never need
            // null checks.
            m_logger = logger ?? new NullLogHelper(); // generally speaking, you don't want the logger to invoke exceptions or anything this class-- we therefore exercise extra defensive policy here.
        }

        /// <summary>
        /// The name of the operation being observed (given at Start())
        /// </summary>
        public String OperationName
        {
            get { return m_operationName; }
        }

        public Observation LastObservation
        {
            // Returns null when nothing has been observed yet.
            get { return m_observations.Count == 0 ? null : m_observations[ m_observations.Count - 1 ]; }

        }

        /// <summary>
        /// Calling this method starts the time tracking mechanism.
        /// </summary>
        /// <param name="operationName">A name for the operation that is being observed.  This will be used when dumping the observations from the Stop method.</param>
        public void Start( String operationName )
        {
            m_operationName = operationName;
            m_logger.LogDebugFormat( "Starting stopwatch on operation '{0}'.", m_operationName );
            // Start does not reset the stopwatch, so a second Start resumes accumulating from the
            // earlier time.
            m_stopwatch.Start();
            Started.FireEvent( this, new ObjectEventArgs<StopwatchObserver>(this) );
        }

        /// <summary>
        /// Ceases observation and dumps the total execution time and results of observations to the log, if successful.
        /// </summary>
        /// <returns>The results of the observation period.</returns>
        public Results Stop()
        {
            m_stopwatch.Stop();
            // Reports the stopwatch's elapsed time, including work after the final Observe.
            var totalElapsedMs = m_stopwatch.ElapsedMilliseconds;
            m_logger.LogDebugFormat( "Stopped stopwatch on operation '{0}'.  Total time = {1:d}ms", m_operationName, totalElapsedMs );
            Stopped.FireEvent( this, new ObjectEventArgs<StopwatchObserver>(this) );
            // Passes a copy of the observations, so later Observe calls do not change these
            // results.
            return new Results( m_operationName, Observations, totalElapsedMs );
        }

        /// <summary>
        /// Records a bookmark observation along with the amount of time between the last observation and now.  
        /// </summary>
        public Observation Observe( string note )
        {
            var millisecondsNow = m_stopwatch.ElapsedMilliseconds;
            // The delta is measured from the previous observation. For example, observing at 150
            // ms after one at 100 ms records 50 ms since last and 150 ms cumulative.
            var observation = new Observation( note, millisecondsNow - m_lastObservationMs, millisecondsNow );

            // Only the list is locked. m_lastObservationMs is updated outside the lock, so
            // concurrent Observe calls can compute deltas from the same base.
            lock ( m_observations ) {
                m_observations.Add( observation );
            }

            m_logger.LogDebug( "Observation: " + observation );

            AddedObservation.FireEvent( this, new ObjectEventArgs<Observation>(observation) );

            // Updated after the event fires, so handlers that call Observe themselves see the old
            // base.
            m_lastObservationMs = millisecondsNow;
            return observation;
        }

        /// <summary>
        /// Returns a copy of the observations.
        /// </summary>
        public IEnumerable<Observation> Observations
        {
            get
            {
                lock ( m_observations ) {
                    // A snapshot taken under the lock, so callers can enumerate it while
                    // observations continue.
                    return new List<Observation>( m_observations );
                }
            }
        }

        /// <summary>
        /// Holds results at point of the observer being stopped.
        /// </summary>
        public class Results
        {
            private readonly IEnumerable<Observation> m_observations;
            private readonly long m_totalElapsedMs;
            private readonly string m_operationName;

            public Results( string operationName, IEnumerable<Observation> observations, long totalElapsedMs )
            {
                m_observations = observations;
                m_operationName = operationName;
                m_totalElapsedMs = totalElapsedMs;
            }

            public string OperationName
            {
                get { return m_operationName; }
            }

            /// <summary>
            /// The observations
            /// </summary>
            public IEnumerable<Observation> Observations
            {
                get { return m_observations; }
            }

            /// <summary>
            /// The elapsed milliseconds of the operation being observed.
            /// </summary>
            public long TotalElapsedMs
            {
                get { return m_totalElapsedMs; }
            }
        }

        /// <summary>
        /// An observation of the observer, returned by the Observe method.
        /// </summary>
        public class Observation
        {
            private readonly string m_note;
            private readonly long m_cumulativeElapsed;
            private readonly long m_elapsedSinceLastObservation;

            public Observation( string note, long elapsedSinceLastObservation, long cumulativeElapsed )
            {
                m_note = note;
                m_cumulativeElapsed = cumulativeElapsed;
                m_elapsedSinceLastObservation = elapsedSinceLastObservation;
            }

            public override string ToString()
            {
                return string.Format( "{0}: {1:d} ms, cumulative = {2:d} ms", m_note, m_elapsedSinceLastObservation, m_cumulativeElapsed );
            }

            public string Note
            {
                get { return m_note; }
            }

            public long CumulativeElapsed
            {
                get { return m_cumulativeElapsed; }
            }

            public long ElapsedSinceLastObservation
            {
                get { return m_elapsedSinceLastObservation; }
            }
        }
    }
}
