/*
 * Checks the initiative order of an encounter built from factions. TableInitiative replaces dice
 * with fixed scores looked up by character name, so each expected order can be read straight from
 * the dictionaries. Scores given to a faction after the encounter is built re-sort all combatants,
 * highest first and across factions. A cleared score moves that combatant to the front. The round
 * number starts at 1 and is reported through RoundEnded.
 */
using System.Collections.Generic;
using System.Linq;
using Nortenia.CyvoBex.Domain;
using Xunit;

namespace CyvoBex.Tests.Domain
{
  public class EncounterTests
  {
    /// <summary>
    /// An InitiativeCalculator whose score for each character is looked up by name; a name missing
    /// from the table throws KeyNotFoundException.
    /// </summary>
    private class TableInitiative : InitiativeCalculator
    {
      private readonly Dictionary<string, int> m_totals;
      public TableInitiative( Dictionary<string, int> totals ) { m_totals = totals; }
      public override Score CalcInitiative( CharacterStatus status ) { return new Score( m_totals[ status.Name ] ); }
    }

    [Fact]
    public void CombatantsActInInitiativeOrderAndRoundsAdvance()
    {
      var players = new EncounterFaction( "Heroes", true, new Character( "p1", "Aria", "gm" ), new Character( "p2", "Bo", "gm" ) );
      players.CalcInitiative( new TableInitiative( new Dictionary<string, int> { { "Aria", 12 }, { "Bo", 3 } } ) );
      // Built from one goblin with a count of 2, this faction's members are named Goblin1 and
      // Goblin2, which the score table below relies on.
      var goblins = new EncounterFaction( "Goblins", new Character( "g", "Goblin", "gm" ), 2 );
      var encounter = new Encounter( "Ambush", players, goblins );
      var ended = new List<int>();
      encounter.RoundEnded += ( s, e ) => ended.Add( e.Encounter.RoundNumber );

      // Scores rolled after the encounter starts re-sort it, highest first.
      goblins.CalcInitiative( new TableInitiative( new Dictionary<string, int> { { "Goblin1", 15 }, { "Goblin2", 7 } } ) );
      // Scores 15, 12, 7, 3: combatants interleave by score, not by faction.
      Assert.Equal( new[] { "Goblin1", "Aria", "Goblin2", "Bo" }, encounter.AllCombatants.Select( c => c.Name ) );

      // A combatant whose initiative is cleared moves to the front, waiting for a new roll.
      goblins[ "Goblin2" ].ClearInitiative();
      Assert.Equal( "Goblin2", encounter.AllCombatants[ 0 ].Name );

      Assert.Equal( 1, encounter.RoundNumber );
      // NextRound returns the new number, and the RoundEnded handler already sees 2 rather than 1.
      Assert.Equal( 2, encounter.NextRound() );
      Assert.Equal( new[] { 2 }, ended );
    }

    [Fact]
    public void PlayerInitiativeRolledAfterStartReSortsTheOrder()
    {
      var players = new EncounterFaction( "Heroes", true, new Character( "p1", "Aria", "gm" ) );
      var goblins = new EncounterFaction( "Goblins", false, new Character( "g", "Goblin", "gm" ) );
      goblins.CalcInitiative( new TableInitiative( new Dictionary<string, int> { { "Goblin", 10 } } ) );
      var encounter = new Encounter( "Ambush", players, goblins );

      // Aria's 5 against the goblin's 10 puts her second, even though her faction was listed
      // first.
      players.CalcInitiative( new TableInitiative( new Dictionary<string, int> { { "Aria", 5 } } ) );
      Assert.Equal( new[] { "Goblin", "Aria" }, encounter.AllCombatants.Select( c => c.Name ) );
    }
  }
}
