using System;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Metrics
{
  /// <summary>
  /// A metric observer that monitors <see cref="CountMetric"/> instances and provides data
  /// about changes in the value of the metrics over time.
  /// </summary>
  public class MetricObserver
  {
    private readonly string m_metricName;
    /// <summary>
    /// The count seen at the previous observation; it starts at zero, so the first period reports
    /// the full cumulative count.
    /// </summary>
    private long m_lastCount;
    private readonly LogHelper m_logger;

    /// <summary>
    /// Constructs a new MetricObserver that monitors a specific CountMetric.
    /// </summary>
    /// <param name="metricName">The name of the CountMetric instance to monitor.</param>
    public MetricObserver(string metricName)
    {
      m_metricName = metricName;
      // The logger name includes the metric name, so each observer writes to its own log category.
      m_logger = new LogHelper(String.Format("Metric[{0}]", metricName));
    }

    /// <summary>
    /// Logs the count and the change in the count of the monitored CountMetric.
    /// </summary>
    /// <param name="metricsTable">The MetricsTable to find the monitored CountMetric.</param>
    public void Observe(MetricsTable metricsTable)
    {
      // Returns null both when no metric has that name and when the metric is not a CountMetric.
      CountMetric count = metricsTable.GetMetric<CountMetric>(m_metricName);
      if (null == count)
        return; //No such metric has been registered

      long currentCount = count.Value;
      // For example, a previous count of 10 and a current count of 25 give a periodCount of 15.
      long periodCount = currentCount - m_lastCount;
      // This updates even when periodCount is zero, so each period covers only the time since the
      // last observation.
      m_lastCount = currentCount;

      m_logger.LogInfoFormat("periodTime = {0}, periodCount = {1}, cumulativeCount = {2}",
                             DateTime.UtcNow,
                             periodCount, currentCount);
    }
  }
}
