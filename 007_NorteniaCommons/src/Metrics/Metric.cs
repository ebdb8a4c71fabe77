using Nortenia.Commons.EventHandling;

namespace Nortenia.Commons.Metrics
{
  /// <summary>
  /// A metric whose value will change over time.
  /// </summary>
  public abstract class Metric
  {
    /// <summary>
    /// Event occurring when the <see cref="Value"/> property of the Metric is changed via its setter.
    /// </summary>
    protected event System.EventHandler ValueChanged;
    /// <summary>
    /// Holds the current count; it changes only through the protected setter.
    /// </summary>
    private long m_value;

    /// <summary>
    /// Constructs a new Metric with the supplied name.
    /// </summary>
    /// <param name="name">The name of the Metric to be created.</param>
    protected Metric(string name)
    {
      // The name is the key used by MetricsTable, so it cannot change after construction.
      Name = name;
    }

    /// <summary>
    /// Gets the name of the Metric.  The name serves as the way to retrieve the Metric via the
    /// <see cref="MetricsTable"/>.
    /// </summary>
    public string Name
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the value of the Metric.
    /// </summary>
    public long Value
    {
      get
      {
        return m_value;
      }
      protected set
      {
        m_value = value;
        // The event fires on every assignment, even when the new value equals the old one.
        EventUtility.FireEvent(ValueChanged, this, System.EventArgs.Empty);
      }
    }
  }
}
