using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Metrics
{
  /// <summary>
  /// A table of metrics where the key is a unique String and the value is a metric.
  /// </summary>
  public class MetricsTable
  {
    /// <summary>
    /// Map of metric name to metric instance.
    /// </summary>
    private readonly Dictionary<string, Metric> m_metrics = new Dictionary<string, Metric>();

    /// <summary>
    /// Clears the table.
    /// </summary>
    public void Clear()
    {
      // This locks m_metrics, like the lookup methods.
      lock (m_metrics)
      {
        m_metrics.Clear();
      }
    }

    /// <summary>
    /// Adds a Metric instance to the MetricsTable.  The name of the Metric serves as
    /// the key to identify the Metric.
    /// </summary>
    /// <param name="metric">The metric.</param>
    public void AddMetric(Metric metric)
    {
      // A metric with the same name replaces the existing one, with no error; this write is
      // locked.
      lock (m_metrics)
      {
        m_metrics[metric.Name] = metric;
      }
    }

    /// <summary>
    /// Gets a Metric instance based upon the name supplied and the class of the Metric
    /// that is expected to be returned.
    /// </summary>
    /// <typeparam name="T">The expected return type of the Metric.</typeparam>
    /// <param name="name">The name of the Metric.</param>
    /// <returns>The metric with the name supplied and the correct type.</returns>
    public T GetMetric<T>(string name) where T : Metric
    {
      // The lock covers lookups and writers alike.
      lock (m_metrics)
      {
        if (m_metrics.ContainsKey(name))
        {
          // The as cast returns null when the type does not match, the same result as an absent
          // name.
          return m_metrics[name] as T;
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the <see cref="T"/> instance with all metric names that begin with the
    /// name fragment supplied.
    /// </summary>
    /// <typeparam name="T">The type of the metric expected to be returned.</typeparam>
    /// <param name="nameFragment">The name fragment.</param>
    /// <returns>The <see cref="T"/> value.</returns>
    public T GetMetricStartingWith<T>(string nameFragment) where T : Metric
    {
      // The match ignores case; when several names share the prefix, the first in dictionary
      // enumeration order wins, and that order is not defined.
      lock (m_metrics)
      {
        foreach (string metricName in m_metrics.Keys)
        {
          if (metricName.StartsWith(nameFragment, StringComparison.OrdinalIgnoreCase))
          {
            // A type mismatch on the first match returns null; the search does not go on to later
            // matches.
            return m_metrics[metricName] as T;
          }
        }
      }
      return null;
    }
  }
}
