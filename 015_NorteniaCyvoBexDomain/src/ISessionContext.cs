/*
 * Describes one running session as a domain object that lists its participants and is tied to a
 * game context, an event identity, a host context id and a start time. Participants are added as
 * objects but removed by id. Sync takes another session context.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// The roster of one running session of a game (implemented by SessionContext).
  /// </summary>
  public interface ISessionContext : IDomainObject
  {
    event EventHandler<DomainObjectEventArgs<Participant>> ParticipantJoined;
    event EventHandler<DomainObjectEventArgs<Participant>> ParticipantRejoined;
    event EventHandler<DomainObjectEventArgs<Participant>> ParticipantAdded;

    IEnumerable<Participant> Participants { get; }
    IGameContext GameContext { get; }
    Identity<string> EventIdentity { get; }
    Guid HostContextId { get; }
    DateTime Start { get; }

    void AddJoiningParticipant( Participant participant );
    void RemoveParticipant( string participantId );
    void Sync( ISessionContext other );
  }
}
