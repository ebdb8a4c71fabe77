/*
 * Replaces the local session with one sent by another participant. The sender serializes its
 * current session context through GameConverter, and the receiver rebuilds an ISessionContext from
 * that data. On execution, the receiver syncs the local context and then reapplies the rules of
 * engagement and UI theme from the new game context. Loading and loaded status reports come before
 * and after this work.
 */
using System;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Data.Session.V1;
using Nortenia.CyvoBex.Messaging;
using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.UICommon;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  public class SyncSessionData : AbstractUserAction
  {
    /// <summary>
    /// Time of the last session sync action, used to suppress multiple syncs that occur with simultaneous joins.
    /// </summary>
    private static DateTime s_lastSync = DateTime.MinValue;

    private readonly ISessionContext m_newContext;
    private const string Name = "SyncSessionData";

    public SyncSessionData(ISessionContext newContext)
      : base(Name, false, true)
    {
      m_newContext = newContext;
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    protected override void ExecAction()
    {
      TimeSpan sinceLast;
      // Locking on the type guards the shared static timestamp when several sync actions run on
      // different threads.
      lock (typeof(SyncSessionData))
      {
        DateTime now = DateTime.UtcNow;
        sinceLast = now.Subtract(s_lastSync);
        s_lastSync = now;
      }
      // The timestamp moves even when a sync is suppressed, so the window slides. With a minimum
      // of 5 seconds, syncs at 0, 3 and 7 seconds run only the first, because 7 is just 4 seconds
      // after 3.
      if (sinceLast.TotalSeconds < MessagingConfig.Instance.MinimumSecondsBetweenSessionSyncs)
      {
        Logger.LogDebug("Suppressing duplicate sync, presumably due to simultaneous joins.");
        return;
      }
      PendingActionQueue.Clear(); // clear pending actions, because we are wiping out game context
      // Loading is reported before the context changes, and loaded is reported only after the
      // rules and theme are applied; an exception midway leaves no loaded report.
      ParticipantStatusManager.Current.ReportLoadingSession(Participant.LocalParticipant.Id);
      ContextBroker.Current.SessionContext.Sync(m_newContext);      
      RulesOfEngagement.Current = RulesOfEngagement.FromString(m_newContext.GameContext.RulesOfEngagement);
      UIThemeController.Instance.SetThemeById(m_newContext.GameContext.UIThemeId);
      ParticipantStatusManager.Current.ReportLoadedSession(Participant.LocalParticipant.Id);
    }

    public override string Serialize()
    {
      // Serializes the local current session context, not m_newContext, which is filled only on
      // the receiving side.
      GameConverter converter = new GameConverter(ApplicationObjects.Current.ContentResolver, DAOBroker.CyvoBexDAO);
      SessionData data = converter.ToData(ContextBroker.Current.SessionContext);
      return MessageSerializer.Serialize(data);
    }

    public static SyncSessionData Deserialize(string serialized)
    {
      // The converter is built from ApplicationObjects.Current and DAOBroker, so both must be
      // available when a sync message is deserialized.
      GameConverter converter = new GameConverter(ApplicationObjects.Current.ContentResolver, DAOBroker.CyvoBexDAO);
      SessionData data = MessageSerializer.Deserialize<SessionData>(serialized);
      ISessionContext newContext = converter.FromData(data);
      return new SyncSessionData(newContext);
    }
  }
}
