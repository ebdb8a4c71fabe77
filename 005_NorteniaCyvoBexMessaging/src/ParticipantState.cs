/*
 * Holds an immutable snapshot of a participant's connection flag, lifecycle stage, presence and
 * mood. All four values are set once in the constructor and exposed read-only.
 * ParticipantStatus.ReportPing copies them into its live, mutable state.
 */
namespace Nortenia.CyvoBex.Messaging
{
  using Nortenia.CyvoBex.Domain;

  /// <summary>
  /// An immutable class that represents the state of a participant.
  /// </summary>
  public class ParticipantState
  {
    #region Member variables
    private readonly bool m_isConnected;
    private readonly ParticipantStatus.LifecycleStageEnum m_lifecycleStage;
    private readonly ParticipantStatus.PresenceEnum m_presence;
    private readonly ParticipantStatus.MoodEnum m_mood;
    #endregion

    /// <summary>
    /// Copies the four current values out of status, which must not be null; later changes to
    /// status do not affect the returned snapshot.
    /// </summary>
    public static ParticipantState From( ParticipantStatus status )
    {
      return new ParticipantState( status.IsConnected, status.LifecycleStage, status.Presence, status.Mood );
    }

    public ParticipantState( bool isConnected, ParticipantStatus.LifecycleStageEnum lifecycleStage, ParticipantStatus.PresenceEnum presence, ParticipantStatus.MoodEnum mood )
    {
      m_isConnected = isConnected;
      m_lifecycleStage = lifecycleStage;
      m_presence = presence;
      m_mood = mood;
    }

    public bool IsConnected
    {
      get
      {
        return m_isConnected;
      }
    }

    public ParticipantStatus.LifecycleStageEnum LifecycleStage
    {
      get
      {
        return m_lifecycleStage;
      }
    }

    public ParticipantStatus.PresenceEnum Presence
    {
      get
      {
        return m_presence;
      }
    }

    public ParticipantStatus.MoodEnum Mood
    {
      get
      {
        return m_mood;
      }
    }
  }
}
