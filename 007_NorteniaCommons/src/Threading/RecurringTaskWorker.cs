using System;
using System.Collections.Generic;

using Nortenia.Commons.Delegates;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Threading
{
    /// <summary>
    /// A single task, to be run as part of the recurring task loop.
    /// </summary>
    class RecurringTask
    {
        private readonly string m_name;
        private readonly GenericDelegate.NoArgs m_task;
        private readonly SafeInvoker m_safeInvoker;
        private readonly TimeSpan m_interval;
        private readonly ITimeProvider m_timeProvider;
        private DateTime m_nextRun;

        public RecurringTask(string name, GenericDelegate.NoArgs task, TimeSpan interval, ITimeProvider timeProvider)
        {
            m_name = name;
            m_task = task;
            m_interval = interval;
            m_timeProvider = timeProvider;
            m_safeInvoker = new SafeInvoker(new LogHelper(string.Format("RecurringTaskWorker[{0}]", name)));

            // The first run is one interval after creation, not immediately.
            SetNextRun();
        }

        private void SetNextRun()
        {
            DateTime now = m_timeProvider.Now();
            m_nextRun = now + m_interval;
        }
       
        /// <summary>
        /// Runs at most once per call, even if several intervals were missed.
        /// </summary>
        public void RunIfTime(DateTime now)
        {
            if (now >= m_nextRun)
            {
                m_safeInvoker.Invoke(m_name, m_task);
                // The next run counts from when the task finished: with a 10 minute interval, a
                // task due at minute 0 that takes 2 minutes is next due at minute 12.
                SetNextRun();
            }
        }
    }

    /// <summary>
    /// A worker thread designed to run a series of "recurring" tasks.  Each task is ran when its
    /// interval has passed since the last time it was run.
    /// </summary>
    public class RecurringTaskWorker : BaseWorker
    {
        /// <summary>
        /// WithName creates one worker per name on first request and returns that same worker
        /// afterwards.
        /// </summary>
        private static readonly Dictionary<String, RecurringTaskWorker> s_instancesByName = new Dictionary<string, RecurringTaskWorker>();
        private readonly Dictionary<string, RecurringTask> m_recurringTasks = new Dictionary<string, RecurringTask>();
        private readonly ITimeProvider m_timeProvider;

        /// <summary>
        /// Gets a default singleton instance of RecurringTaskWorker with the passed name.
        /// Default task interaval is 60 minutes.
        /// 
        /// If in doubt - use this method to get the one singleton instance for your module.
        /// </summary>
        public static RecurringTaskWorker WithName(string name)
        {
            if(!s_instancesByName.ContainsKey(name))
            {
                // The one hour interval applies only until a shorter task is added; the worker
                // starts when its first task is added.
                s_instancesByName[name] = new RecurringTaskWorker(name, TimeSpan.FromHours(1));
            }

            return s_instancesByName[name];
        }

        public RecurringTaskWorker(string name, TimeSpan interval)
            : this(name, interval, new SystemClockTimeProvider())
        {
        }

        public RecurringTaskWorker(string name, TimeSpan interval, ITimeProvider timeProvider) : base(name, interval)
        {
            m_timeProvider = timeProvider;
        }

        protected override void DoWork()
        {
            // One timestamp is used for every task in this pass.
            DateTime now = m_timeProvider.Now();
            // We take a full copy of the tasks so that we minimize potential deadlocks, especially when
            // trying to call RemoveTask() from within the task making the call.
            IEnumerable<RecurringTask> tasks;
            lock (m_recurringTasks)
            {
                tasks = new List<RecurringTask>(m_recurringTasks.Values);
            }

            // A task removed while this pass runs can still run in it, because the pass works on
            // the copy.
            foreach (var task in tasks)
            {
                task.RunIfTime(now);
            }
        }

        public void AddTask(string taskName, GenericDelegate.NoArgs task, TimeSpan interval)
        {
            // The loop wakes at the shortest task interval added so far: a one hour worker given a
            // 5 minute task then checks every 5 minutes. Removing tasks never lengthens it again.
            if (interval < WaitInterval)
            {
                WaitInterval = interval;
            }

            lock (m_recurringTasks)
            {
                // Reusing a name replaces the earlier task and restarts its schedule.
                m_recurringTasks[taskName] = new RecurringTask(taskName, task, interval, m_timeProvider);
            }

            // Adding a task starts the worker if it is not already running.
            if (!IsRunning)
            {
                Start();
            }
        }

        /// <summary>
        /// Remove a task from the worker 
        /// </summary>
        public void RemoveTask(string name)
        {
            lock (m_recurringTasks)
            {
                // Removing a name that is not registered does nothing.
                if (m_recurringTasks.ContainsKey(name))
                {
                    m_recurringTasks.Remove(name);
                }
            }
        }
    }
}
