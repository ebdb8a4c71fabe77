using System;
using System.Threading;
using Nortenia.Commons.Util;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.Threading
{
    /// <summary>
    /// A BaseWorker class represents a thread that runs some basic procedural event,
    /// on a regular interval.
    /// </summary>
    public abstract class BaseWorker
    {
        /// <summary>
        /// An enum illustrating the "current" state of a thread.
        /// </summary>
        public enum StateEnum
        {
            Stopped,
            Running,
            Stopping
        }

        private Thread m_thread;
        private bool m_shouldStop;
        private readonly ManualResetEvent m_stopSignal = new ManualResetEvent(false);
        private readonly string m_name;
        private readonly LogHelper m_logger;
        private StateEnum m_state;
        private TimeSpan m_waitInterval;


        /// <summary>
        /// Workers built without an interval run DoWork every 60 seconds.
        /// </summary>
        protected BaseWorker(string name) : this(name, TimeSpan.FromSeconds(60))
        {
        }
        /// <summary>
        /// Constructs a new BaseWorker instance.
        /// </summary>
        /// <param name="name">The name of the worker thread.</param>
        protected BaseWorker(string name, TimeSpan waitInterval)
        {
            m_name = name;
            // A zero interval would make the wait return at once and DoWork run back to back, so
            // 60 seconds is used instead.
            m_waitInterval = waitInterval.TotalMilliseconds == 0
                                 ? TimeSpan.FromSeconds(60)
                                 : waitInterval;
            m_logger = new LogHelper(string.Format("Worker[{0}]", name));

            m_state = StateEnum.Stopped;
        }

        /// <summary>
        /// Returns true if the current worker thread is currently running.
        /// </summary>
        public bool IsRunning
        {
            get { return (m_state == StateEnum.Running); }
        }

        /// <summary>
        /// The current state of the worker thread.
        /// </summary>
        public StateEnum State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Gets the logger instance for this worker.
        /// </summary>
        protected LogHelper Logger
        {
            get { return m_logger; }
        }

        /// <summary>
        /// Returns the name assigned the current worker instance.
        /// </summary>
        protected string WorkerName
        {
            get { return m_name; }
        }

        /// <summary>
        /// Gets/Sets the interval between attempts to run work.
        /// </summary>
        protected TimeSpan WaitInterval
        {
            get { return m_waitInterval; }
            set { m_waitInterval = value; }
        }

        /// <summary>
        /// Starts the current worker thread.
        /// </summary>
        public void Start()
        {
            // Locked so two concurrent Start calls cannot both create a thread; starting a live
            // worker throws.
            lock (this)
            {
                if (m_thread != null && m_thread.IsAlive)
                    throw new InvalidOperationException("Attempt to start a worker that is already running.");

                m_thread = new Thread(DoWorkLoop);
                // A background thread does not keep the process alive on exit.
                m_thread.IsBackground = true;
                m_thread.Name = WorkerName;

                // Both flags are cleared so a stopped worker can be started again without the
                // previous stop signal ending the new loop at once.
                m_shouldStop = false;
                m_stopSignal.Reset();
                m_state = StateEnum.Running;
                m_thread.Start();
            }
        }
        
        /// <summary>
        /// Returns at once; the stop and the join happen on a thread-pool thread.
        /// </summary>
        public void StopAsync(GenericDelegate.NoArgs onStop, TimeSpan timeToWait)
        {
            if (m_state == StateEnum.Stopped)
            {
                m_logger.LogDebug("Attempted to StopAsync on thread already stopped");
                return;
            }
            else if (m_state == StateEnum.Stopping)
            {
                m_logger.LogDebug("Attempted to StopAsync on thread in the process of stopping");
                return;
            }

            ThreadPool.QueueUserWorkItem(StopSync, onStop);
        }

        public void StopSync()
        {
            StopSync(null);
        }
        /// <summary>
        /// Sends a stop signal to the current worker thread.
        /// THIS CAN CAUSE YOUR MAIN THREAD TO BE SUSPENDED.
        /// This method will NOT return until the worker thread has stopped.
        /// </summary>
        public void StopSync(object onStopObj)
        {
            if (m_state == StateEnum.Stopped)
            {
                m_logger.LogDebug("Attempted to StopSync on thread already stopped");
                return;
            }
            else if (m_state == StateEnum.Stopping)
            {
                m_logger.LogDebug("Attempted to StopSync on thread in the process of stopping");
                return;
            }

            // Throws if the worker was never started or its thread has already ended.
            lock (this)
            {
                if (m_thread == null || !m_thread.IsAlive)
                    throw new InvalidOperationException("Cannot call stop on a worker thread that's not yet started.");

                m_state = StateEnum.Stopping;
                m_shouldStop = true;
            }

            // Setting the signal wakes the loop from its wait instead of letting it sleep out the
            // interval; Join then blocks until any DoWork in progress returns. Calling this from
            // inside DoWork would make the thread wait on itself.
            m_stopSignal.Set();
            m_thread.Join();
            m_state = StateEnum.Stopped;

            GenericDelegate.NoArgs onStop = onStopObj as GenericDelegate.NoArgs;
            if (onStop != null)
                onStop();
        }

        /// <summary>
        /// Implemented by the child classes to perform worker-specific functions.
        /// </summary>
        protected abstract void DoWork();

        /// <summary>
        /// Indicates whether the current thread should stop.
        /// </summary>
        protected bool ShouldStop
        {
            // Long-running DoWork implementations can poll this to leave early once a stop is
            // requested.
            get { return m_shouldStop; }
        }

        /// <summary>
        /// Calls <see cref="DoWork"/> on every recurring interval.
        /// </summary>
        private void DoWorkLoop()
        {
            while (!m_shouldStop)
            {
                try
                {
                    // The wait comes first, so the first DoWork runs one full interval after
                    // Start.
                    if (m_stopSignal.WaitOne(m_waitInterval))
                    {
                        m_logger.LogInfoFormat( "Stopping worker '{0}'.", m_name );
                        break;
                    }

                    DoWork();
                }
                catch (Exception ex)
                {
                    // Errors from DoWork are logged and the loop continues, so one failure does
                    // not end the worker.
                    m_logger.LogError( "Unhandled error in worker thread: " + m_name, ex );
                }
            }
        }
    }
}
