/*
 * Reads and writes the user's name, email and id in the application's user config, fetching
 * ApplicationConfig.Instance on every access rather than caching it. Name and email go through
 * SafeInvoker, and their setters mark the collector dirty. Callers bracket setter calls with
 * BeginUpdates and EndUpdates so the config is saved once, and only if something changed.
 */
using System;
using Nortenia.Commons.Config;
using Nortenia.Commons.Delegates;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Config;

namespace CyvoBex.ErrorReporting
{
  /// <summary>
  /// Convenient wrapper class to collect, store, and retrieve model configuration and user information from UserEssentialsConfig
  /// and the model configuration.
  /// </summary>
  internal class DataCollector
  {
    private readonly ILogHelper m_logger;
    private readonly SafeInvoker m_invoker;

    public DataCollector(ILogHelper logger)
    {
      m_logger = logger;
      m_invoker = new SafeInvoker(m_logger);
    }

    static IApplicationConfig AppConfig { get { return ApplicationConfig.Instance; } }

    /// <summary>
    /// Set only inside the setter lambdas after the config is written; cleared by BeginUpdates and
    /// after a save.
    /// </summary>
    private bool m_isDirty = false;

    public void BeginUpdates()
    {
      m_isDirty = false;
    }

    public void EndUpdates()
    {
      if (m_isDirty)
      {
        m_invoker.Invoke(@"Save UserEssentialsConfig", () => AppConfig.UserEssentialsConfig.Save());
        m_isDirty = false;
      }
    }

    public string UserEmailAddress
    {
      get { return m_invoker.Get(() => AppConfig.UserEssentialsConfig.EmailAddress); }
      set
      {
        // Compares against the value read back through the getter, so assigning the stored value
        // again, such as "a@b" over "a@b", neither writes nor marks dirty.
        if (!Equals(UserEmailAddress, value))
        {
          m_invoker.Invoke(@"Update email address", () =>
                                                   {
                                                     AppConfig.UserEssentialsConfig.EmailAddress = value;
                                                     m_isDirty = true;
                                                   });
        }
      }
    }

    public Guid UserId
    {
      get
      {
        Guid userIdGuid;
        // Read directly, not through m_invoker, unlike the name and email.
        var userIdText = AppConfig.UserEssentialsConfig.UserId;
        // On parse failure TryParse leaves userIdGuid at its default, which is returned after
        // logging; stored text "abc" is logged and still yields that default GUID.
        if (!Guid.TryParse(userIdText, out userIdGuid))
        {
          m_logger.LogErrorFormat("Failed to retrieve the user ID GUID.  UserID, '{0}', is not a valid GUID.", userIdText);
        }

        return userIdGuid;
      }
    }

    public string UserRealName
    {
      get { return m_invoker.Get(() => AppConfig.UserEssentialsConfig.RealName); }
      set
      {
        // Same change check as the email setter, so an unchanged name causes no save at
        // EndUpdates.
        if (!Equals(UserRealName, value))
        {
          m_invoker.Invoke(@"Update user real name", () =>
                                                    {
                                                      AppConfig.UserEssentialsConfig.RealName = value;
                                                      m_isDirty = true;
                                                    });
        }
      }
    }
  }
}
