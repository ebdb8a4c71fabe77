/*
 * Runs one encounter between a player faction and one or more non-player factions, keeping the
 * members of all of them in a single list sorted by initiative. Construction subscribes to each
 * member's InitiativeScoreChanged, so any score change re-sorts that list in place. The class also
 * tracks the round number, starting at 1, and a lifecycle step that the caller sets. NextRound
 * advances the round and raises RoundEnded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Persist;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class Encounter : BaseReferencedResource
  {
    public enum LifecycleStepType
    {
      Starting,
      InProgress,
      Finished
    }

    public event EncounterEventHandler RoundEnded;
    private int m_encounterLevel;

    /// <summary>
    /// The definition's factions are the same objects, not copies, because NonPlayerFactions copies
    /// only the array; the level is set after the chained constructor has run.
    /// </summary>
    public Encounter( EncounterDef def, EncounterFaction playerFaction )
      : this( def.Name, playerFaction, def.NonPlayerFactions )
    {
      m_encounterLevel = def.EncounterLevel;
    }

    private List<EncounterFaction> m_nonPlayerFactions = new List<EncounterFaction>( 1 );
    private EncounterFaction m_playerFaction = null;
    private List<CharacterStatus> m_combatantsInInitiativeOrder = null;
    private LifecycleStepType m_lifecycleStep = LifecycleStepType.Starting;
    private string m_name;
    private int m_roundNumber = 1;

    public Encounter( string name, EncounterFaction playerFaction, params EncounterFaction[] nonPlayerFactions )
    {
      m_name = name;
      m_playerFaction = playerFaction;
      m_nonPlayerFactions = new List<EncounterFaction>( nonPlayerFactions );
      AcceptCombatants();
    }

    /// <summary>
    /// When no factions are given, a single non-player faction named "Enemies" is created.
    /// </summary>
    public Encounter( String name, EncounterFaction playerFaction ) : this( name, playerFaction, new EncounterFaction[] { new EncounterFaction( "Enemies", false ) } ){}

    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    public int EncounterLevel
    {
      get
      {
        return m_encounterLevel;
      }
      internal set
      {
        m_encounterLevel = value;
      }
    }

    public EncounterFaction PlayerFaction
    {
      get
      {
        return m_playerFaction;
      }
    }

    public EncounterFaction[] NonPlayerFactions
    {
      get
      {
        // Returns a new array on each call, so adding to it does not change the encounter.
        return m_nonPlayerFactions.ToArray();
      }
    }

    /// <summary>
    /// Only members present at construction are included and subscribed; characters added to a
    /// faction later are not picked up.
    /// </summary>
    private void AcceptCombatants()
    {
      m_combatantsInInitiativeOrder = new List<CharacterStatus>();
      // Player statuses are included and get a score-change handler, so their initiative changes
      // re-sort the list.
      foreach ( CharacterStatus status in m_playerFaction )
      {
        status.InitiativeScoreChanged += status_InitiativeScoreChanged;
      }
      m_combatantsInInitiativeOrder.AddRange( m_playerFaction );
      foreach ( EncounterFaction faction in m_nonPlayerFactions )
      {
        foreach ( CharacterStatus status in faction )
        {
          status.InitiativeScoreChanged += status_InitiativeScoreChanged;
        }
        m_combatantsInInitiativeOrder.AddRange( faction );
      }
      m_combatantsInInitiativeOrder.Sort( CompareCharacterStatusByInitiative );
    }

    void status_InitiativeScoreChanged( object sender, CharacterStatus.CharacterStatusEventArgs e )
    {
      m_combatantsInInitiativeOrder.Sort( CompareCharacterStatusByInitiative );
    }

    public LifecycleStepType LifecycleStep
    {
      get
      {
        return m_lifecycleStep;
      }
      set
      {
        m_lifecycleStep = value;
      }
    }

    public int RoundNumber
    {
      get
      {
        return m_roundNumber;
      }
    }

    public int NextRound()
    {
      // The round is incremented before RoundEnded fires, so handlers see the new number: ending
      // round 1 leaves RoundNumber at 2, both during the event and as the return value.
      m_roundNumber++;
      FireRoundEnded();
      return m_roundNumber;
    }

    public List<CharacterStatus> AllCombatants
    {
      get
      {
        // Returns the live list, which the next initiative change re-sorts in place.
        return m_combatantsInInitiativeOrder;
      }
    }

    private void FireRoundEnded()
    {
      if ( null != RoundEnded )
      {
        RoundEnded( this, new EncounterEventArgs( this ) );
      }
    }

    /// <summary>
    /// Null statuses are settled first, then null scores, through CompareUtility; Score.CompareTo
    /// runs only when both scores are non-null.
    /// </summary>
    private static int CompareCharacterStatusByInitiative( CharacterStatus lhs, CharacterStatus rhs )
    {
      int result;
      if ( CompareUtility.IsCompareResolvedByNulls( lhs, rhs, out result ) )
      {
        return result;
      }
      else if ( CompareUtility.IsCompareResolvedByNulls( lhs.InitiativeScore, rhs.InitiativeScore, out result ) )
      {
        return result;
      }
      else
        return lhs.InitiativeScore.CompareTo( rhs.InitiativeScore );
    }
  }
}
