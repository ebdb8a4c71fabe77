using System;

namespace Nortenia.Commons.Metrics
{
  /// <summary>
  /// A metric that counts the number of occurrences of an event.
  /// </summary>
  public class CountMetric : Metric
  {
    /// <summary>
    /// DateTime.MinValue marks "never incremented".
    /// </summary>
    private DateTime m_first = DateTime.MinValue;
    private DateTime m_last = DateTime.MinValue;

    /// <summary>
    /// Constructs a new CountMetric with the supplied name.
    /// </summary>
    /// <param name="name">The name of the CountMetric to be created.</param>
    public CountMetric(string name)
      : base(name)
    {
    }

    /// <summary>
    /// Increments the <see cref="Metric.Value"/> property of the CountMetric and also
    /// updates the timestamps to be the current time.
    /// </summary>
    public void Increment()
    {
      lock (this)
      {
        // Times are in UTC so they compare correctly across time zones.
        m_last = DateTime.UtcNow;
        // m_first is set only on the first increment and stays fixed after that.
        if (m_first.Equals(DateTime.MinValue))
        {
          m_first = m_last;
        }
        // Assigning through the Value setter also raises ValueChanged while the lock is held.
        Value = Value + 1L;
      }
    }
  }
}
