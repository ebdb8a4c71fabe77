/*
 * Supplies application and messaging settings from one object for tests. MessagingConfig returns
 * the object itself, so messaging code reads the values a test assigns here. ConfigVariant is
 * always LocalTest. PresentationConfig and UserEssentialsConfig hold whatever the test sets. A
 * test builds the object with an initializer and installs it as ApplicationConfig.Instance or
 * MessagingConfig.Instance. Any int or bool setting it leaves out stays 0 or false, and ServerUrl
 * stays null.
 */
using Nortenia.CommonInterfaces.Config;
using Nortenia.CyvoBex.Config;
using Nortenia.MessagingFramework;

namespace CyvoBex.Tests.Commons
{
  /// <summary>
  /// Settings a test gives: the presentation and user sections it sets and the messaging values;
  /// every other section is null.
  /// </summary>
  internal sealed class TestConfig : IApplicationConfig, IMessagingConfig
  {
    public AppConfigEnum ConfigVariant { get { return AppConfigEnum.LocalTest; } }
    /// <summary>
    /// Returning this lets one instance serve both interfaces, so a value such as
    /// PingIntervalSeconds is seen through either of them.
    /// </summary>
    public IMessagingConfig MessagingConfig { get { return this; } }
    public IPresentationConfig PresentationConfig { get; set; }
    public IResourceManagementConfig ResourceManagementConfig { get { return null; } }
    public IServiceConfig ServiceConfig { get { return null; } }
    public ISurfaceConfig SurfaceConfig { get { return null; } }
    public IUserEssentialsConfig UserEssentialsConfig { get; set; }
    public IUserPreferencesConfig UserPreferencesConfig { get { return null; } }
    public IUXConfig UxConfig { get { return null; } }
    public int MinimumSecondsBetweenSessionSyncs { get; set; }
    public int PingIntervalSeconds { get; set; }
    public int MaxConnectionAttempts { get; set; }
    public bool LogPings { get; set; }
    public int LogPingInterval { get; set; }
    public bool LogPublishAndReceiveSuccesses { get; set; }
    public int MinutesBeforeIdle { get; set; }
    public int ParticipantStatusEvaluationIntervalSeconds { get; set; }
    public string ServerUrl { get; set; }
  }
}
