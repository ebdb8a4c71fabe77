using System.Collections.Generic;

namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// An object responsible for managing the status of participants on a local system.
  /// </summary>
  public interface IParticipantStatusManager
  {
    /// <summary>
    /// Triggered when a participant status is added.
    /// </summary>
    event System.EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<ParticipantStatus>> ParticipantStatusAdded;

    /// <summary>
    /// Triggered when a participant status changes.
    /// </summary>
    event System.EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<ParticipantStatus>> ParticipantStatusChanged;

    /// <summary>
    /// An enumerator that traverses all known participant statuses.
    /// </summary>
    IEnumerable<ParticipantStatus> ParticipantStatuses { get; }

    /// <summary>
    /// Determine the state of a participant.
    /// </summary>
    /// <param name="participantId">The identifier of participant in question.</param>
    /// <returns>The participant state.</returns>
    ParticipantState GetParticipantState( string participantId );

    /// <summary>
    /// Return the status for specified participant.
    /// </summary>
    /// <param name="participantId">The identifier of participant in question.</param>
    /// <returns>The participant status.</returns>
    ParticipantStatus FindParticipantStatus( string participantId );

    /// <summary>
    /// Report that someone has joined the session.
    /// </summary>
    void ReportJoin( string participantId );

    /// <summary>
    /// Report that someone has left the session.
    /// </summary>
    void ReportLeave( string participantId );

    /// <summary>
    /// Report someone has pinged.
    /// </summary>
    /// <param name="participant">The participant that pinged.</param>
    /// <param name="state">The state of the participant.</param>
    void ReportPing( Nortenia.CyvoBex.Domain.Participant participant, ParticipantState state);

    /// <summary>
    /// Report to take in account a message.
    /// </summary>
    void ReportDataMessage( string participantId, string messageName );

    /// <summary>
    /// Report to take in account an action.
    /// </summary>
    void ReportActionMessage( string participantId, string messageName );

    /// <summary>
    /// Report that you are loading the session.
    /// </summary>
    /// <param name="participantId">The identifier of that is loading session.</param>
    void ReportLoadingSession( string participantId );

    /// <summary>
    /// Report that you are not loading the session.
    /// </summary>
    /// <param name="participantId">The identifier of that is not loading session.</param>
    void ReportLoadedSession(string participantId);
    
    /// <summary>
    /// Report that messages has been sent to other participants.
    /// </summary>
    void ReportOutgoingPing();
  }
}
