/*
 * Checks the domain context objects through the static current instances: ContextBroker.Current,
 * SessionContext.Current and Participant.LocalParticipant. Tests that replace these save the old
 * value and restore it in a finally block. One test follows a game through the broker into a
 * session, where a participant round-tripped through JSON rejoins and merges into its existing
 * roster entry. Another shows the local participant taking over its own roster entry. A third
 * copies objects from one GameContext into another.
 */
using System;
using Newtonsoft.Json;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Xunit;

namespace CyvoBex.Tests.Domain
{
  public class ContextTests
  {
    [Fact]
    public void GameAndSessionArePublishedThroughTheBroker()
    {
      IContextBroker previous = ContextBroker.Current;
      // A fresh broker, so the game set here does not mix with state from other tests.
      ContextBroker.Current = new ContextBroker();
      try
      {
        // A new broker has no game yet, so its GameContext is null.
        Assert.Null( ContextBroker.Current.GameContext );
        var game = new Game( "g1", "Tomb" );
        ContextBroker.Current.Game = game;
        var character = new Character( "c1", "Aria", "p1" );
        game.AddDomainObject( character, true );
        Assert.Same( character, ContextBroker.Current.GameContext.FindDomainObjectById( "c1" ) );
        // Another player's character opens for the local player only at an open table.
        Assert.False( RulesOfEngagement.FromString( game.Context.RulesOfEngagement ).LocalParticipantCanControlObject( character ) );
        Assert.True( RulesOfEngagement.FromString( "Open Table" ).LocalParticipantCanControlObject( character ) );

        // The broker's SessionContext is read only after this has been set.
        SessionContext.Current = new SessionContext( game );
        ISessionContext session = ContextBroker.Current.SessionContext;
        Assert.Same( game.Context, session.GameContext );

        // A participant travels as JSON; when it rejoins, the roster keeps its first instance.
        var bo = new Participant( new Identity<string>( "p2", "Bo" ), ParticipantRole.Player, false ) { Version = new Version( 2, 1 ) };
        session.AddJoiningParticipant( bo );
        var roleChanges = 0;
        bo.RoleChanged += delegate { roleChanges++; };
        // The JSON round trip yields a separate instance with the same id p2, as a participant
        // arriving from another peer would be.
        var asGm = JsonConvert.DeserializeObject<Participant>( JsonConvert.SerializeObject(
          new Participant( new Identity<string>( "p2", "Bo" ), ParticipantRole.GM, true ) { Version = new Version( 2, 1 ) } ) );
        Assert.Equal( new Version( 2, 1 ), asGm.Version );
        // The roster keeps bo and copies the GM role and host flag onto it, which raises
        // RoleChanged exactly once.
        session.AddJoiningParticipant( asGm );
        Assert.Same( bo, Assert.Single( session.Participants ) );
        Assert.True( bo.IsGM && bo.IsHost );
        Assert.Equal( 1, roleChanges );
        Assert.True( character.CanBeControlledBy( bo ) );
      }
      finally
      {
        ContextBroker.Current = previous;
      }
    }

    [Fact]
    public void RosterEntryOfTheLocalParticipantIsTheLocalParticipantItself()
    {
      // Saved so the finally block can put back the process-wide local participant.
      Participant previous = Participant.LocalParticipant;
      var me = new Participant( new Identity<string>( "p1", "Aria" ), ParticipantRole.Player, false ) { Version = new Version( 2, 1 ) };
      Participant.LocalParticipant = me;
      try
      {
        // As the session the host sends holds it: a copy, with the role the host gave.
        var session = new SessionContext( new Game( "g1", "Tomb" ) );
        session.AddParticipant( new Participant( new Identity<string>( "p1", "Aria" ), ParticipantRole.Observer, false ) { Version = new Version( 2, 1 ) } );

        // The roster holds the local participant object itself rather than the added copy, and the
        // copy's Observer role has been applied to it.
        Assert.Same( me, Assert.Single( session.Participants ) );
        Assert.Equal( ParticipantRole.Observer, me.Role );
      }
      finally
      {
        Participant.LocalParticipant = previous;
      }
    }

    [Fact]
    public void UpdatingAContextFromAnotherTakesItsObjects()
    {
      var mine = new GameContext();
      var theirs = new GameContext();
      theirs.AddCharacter( new Character( "c1", "Aria", "p1" ) );
      // The source is marked Loaded before it is used to update the other context.
      theirs.RetrievalStatus = ContentStatusEnum.Loaded;

      mine.UpdateFrom( theirs );
      Assert.NotNull( mine.FindDomainObjectById( "c1" ) );
    }
  }
}
