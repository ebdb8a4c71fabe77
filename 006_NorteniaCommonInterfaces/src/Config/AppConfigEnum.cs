namespace Nortenia.CommonInterfaces.Config
{
  /// <summary>
  /// Selects which environment the application runs against; Unspecified comes first, so it is the
  /// default value of the enum.
  /// </summary>
  public enum AppConfigEnum
  {
    /// <summary>
    /// Default or misconfigured application's happen here.
    /// </summary>
    Unspecified,

    /// <summary>
    /// Application configured to run on developer machine.
    /// </summary>
    LocalTest,

    /// <summary>
    /// Application configured to test against the write systems.
    /// </summary>
    Test,

    /// <summary>
    /// Application configured to run on production system.
    /// </summary>
    Production,

    Full,
  }
}
