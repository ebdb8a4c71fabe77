/*
 * Describes a game as a domain object set that also carries its shared context, definition,
 * participants and invitations. It raises a change event for several of these parts and has a
 * BeginLoad/EndLoad pair alongside an IsLoading flag.
 */
using System;
using System.Collections.Generic;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Domain.GameRooms
{
  /// <summary>
  /// A game (campaign): its definition, participants, invitations and shared context
  /// (implemented by Game).
  /// </summary>
  public interface IGame : IDomainObjectSet
  {
    event EventHandler StateChanged;
    event EventHandler DescriptionChanged;
    event EventHandler OrganizerChanged;
    event EventHandler InviteeListChanged;
    event EventHandler<DomainObjectEventArgs> ParticipantAdded;

    IGameContext Context { get; }
    Identity<string> GameIdentity { get; }
    EventDefinition EventDefinition { get; }
    ParticipantCollection Participants { get; }
    IEnumerable<Invitation> Invitations { get; }
    bool IsLoading { get; }
    bool AmIHost { get; }

    /// <summary>
    /// Unlike the inherited overload, which returns a bool, this one returns nothing. Its
    /// addToContext flag says whether the object also goes into Context, as MapRibbon does for
    /// shared maps.
    /// </summary>
    void AddDomainObject( IDomainObject obj, bool addToContext );
    void AddParticipants( IEnumerable<Participant> participants );
    void AddInvitation( Invitation invitation );
    void BeginLoad();
    void EndLoad();
  }
}
