using System;
using System.Collections.Generic;
using Nortenia.Commons.Threading;

namespace Nortenia.Commons.Metrics
{
  /// <summary>
  /// A worker thread that uses <see cref="MetricObserver"/> to monitor individual metrics
  /// where the metrics are stored in a <see cref="MetricsTable"/>.
  /// </summary>
  public class MetricsMonitor : BaseWorker
  {
    /// <summary>
    /// The same table is given to every observer on every run.
    /// </summary>
    private readonly MetricsTable m_metricsTable;
    /// <summary>
    /// The list has no lock; adding observers while the worker is running can break enumeration in
    /// DoWork.
    /// </summary>
    private readonly List<MetricObserver> m_observers = new List<MetricObserver>();

    /// <summary>
    /// Constructs a new MetricsMonitor that monitors a given MetricsTable.
    /// </summary>
    /// <param name="name">The name of the thread.</param>
    /// <param name="waitInterval">The time to wait between executions of the monitor.</param>
    /// <param name="metricsTable">The table to load metrics from.</param>
    public MetricsMonitor(string name, TimeSpan waitInterval, MetricsTable metricsTable)
      : base(name, waitInterval)
    {
      m_metricsTable = metricsTable;
    }

    /// <summary>
    /// Adds a <see cref="MetricObserver"/> that is used to monitor metrics.  The
    /// observers are invoked during the execution of the monitor.
    /// </summary>
    /// <param name="observer">The observer instance.</param>
    public void AddObserver(MetricObserver observer)
    {
      // Duplicates are not filtered, so an observer added twice logs twice.
      m_observers.Add(observer);
    }

    /// <summary>
    /// Invokes each of the <see cref="MetricObserver"/> instances.
    /// </summary>
    protected override void DoWork()
    {
      // Observers run in the order they were added, once for each interval of the base worker.
      foreach (MetricObserver observer in m_observers)
      {
        observer.Observe(m_metricsTable);
      }
    }
  }
}
