using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Top-level game object that can contain other domain objects.
  /// </summary>
  [Serializable]
  public class GameContext : DomainObjectSet, IGameContext
  {
    private const string LogName = "Nortenia.CyvoBex.Domain.GameContext";

    /// <summary>
    /// Factions are not serialized, so a deserialized context starts with no factions.
    /// </summary>
    [NonSerialized]
    [Equality( EqualityType.Ignore )]
    private List<EncounterFaction> m_factions = new List<EncounterFaction>( 2 );

    private string m_uiThemeId;
    private string m_rulesOfEngagement;


    /// <summary>
    /// The player faction is not serialized either, so a deserialized context starts with a new,
    /// empty player faction.
    /// </summary>
    [NonSerialized]
    [Equality( EqualityType.Ignore )]
    private EncounterFaction m_playerFaction = EncounterFaction.CreatePlayerFaction();

    public string UIThemeId
    {
      get
      {
        return m_uiThemeId;
      }
      set
      {
        // Setting the same value again returns early, so no UIThemeChanged event fires.
        if ( m_uiThemeId == value )
          return;
        m_uiThemeId = value;
        EventUtility.FireEvent( UIThemeChanged, this, EventArgs.Empty );
      }
    }

    /// <summary>
    /// Signaled when context changes. ie the elements in the 
    /// context are modified. Not signaled
    /// when items in context changed. ie. strength of character changes.
    /// </summary>
    public event EventHandler ContextChanged;

    /// <summary>
    /// Signaled when UIThemeId changed.
    /// </summary>
    public event EventHandler UIThemeChanged;

    /// <summary>
    /// Creates a new game context.
    /// </summary>
    public GameContext()
      : base( string.Empty, string.Empty, CyvoBexObjectTypeEnum.GameContext, LogName )
    {
    }

    [OnDeserialized]
    private void InitFactionsOnDeserialized( StreamingContext context )
    {
      m_factions = new List<EncounterFaction>( 2 );
      m_playerFaction = EncounterFaction.CreatePlayerFaction();
    }

    /// <summary>
    /// Return a shallow copy of GameContext.
    /// </summary>
    public IGameContext Copy()
    {
      // The copy shares the same domain objects rather than cloning them. Factions, theme and
      // rules are not carried over.
      GameContext context = new GameContext();
      context.AddDomainObjects( DomainObjects );
      return context;
    }

    /// <summary>
    /// Determines if other object deep-equals this one.
    /// </summary>
    public override bool Equals( object obj )
    {
      if ( this == obj )
        return true;

      GameContext other = obj as GameContext;

      if ( null == other )
        return false;
      // Equality compares only the domain objects; factions, theme and rules of engagement are
      // ignored.
      if ( !EqualDomainObjects( other ) )
        return false;
      return true;
    }

    public override int GetHashCode()
    {
      // Derived from the base hash, so it does not follow the narrower Equals above.
      int result = base.GetHashCode();
      result = 29 * result;
      return result;
    }

    /// <summary>
    /// Invoked after collection changed.
    /// </summary>
    protected override void OnCollectionChanged()
    {
      EventUtility.FireEvent( ContextChanged, this, EventArgs.Empty );
    }

    public override void Clear()
    {
      base.Clear();
      // Factions are cleared along with the domain objects, and a single ContextChanged event is
      // raised afterwards.
      m_factions.Clear();
      EventUtility.FireEvent( ContextChanged, this, EventArgs.Empty );
    }

    /// <summary>
    /// The player faction for this context.
    /// </summary>
    public EncounterFaction PlayerFaction
    {
      get
      {
        return m_playerFaction;
      }
    }

    public IEnumerable<Character> Characters
    {
      get
      {
        return FindObjects<Character>();
      }
    }

    public int FactionCount
    {
      get
      {
        return m_factions.Count;
      }
    }

    public string RulesOfEngagement
    {
      get
      {
        return m_rulesOfEngagement;
      }
      set
      {
        // Firing ContextChanged here breaks from the summary above, which limits it to changes in
        // contained elements.
        if ( m_rulesOfEngagement == value )
          return;
        m_rulesOfEngagement = value;
        EventUtility.FireEvent( ContextChanged, this, EventArgs.Empty );
      }
    }

    /// <summary>
    /// Add a faction to the context and fire appropriate events.
    /// </summary>
    public void AddFaction( EncounterFaction faction )
    {
      // Faction names must be unique within a context. A duplicate throws DUPLICATE_FACTION_NAME
      // before anything is added.
      EncounterFaction existingFaction = FindFactionByName( faction.Name );
      if ( existingFaction != null )
      {
        Logger.LogDebugFormat( "Tried to add faction that already exists in context: {0}.", existingFaction.Name );
        throw new NorteniaApplicationException( CyvoBexDomainError.ContextError.DUPLICATE_FACTION_NAME,
                                                    "Duplicate faction name: " + faction.Name );
      }
      m_factions.Add( faction );
      // Each member's character also joins the context's domain objects. Characters added to the
      // faction later are not picked up.
      foreach ( CharacterStatus charStat in faction )
      {
        AddDomainObject( charStat.Character );
      }
    }

    /// <summary>
    /// Delete a faction from the context and fire appropriate events.
    /// </summary>
    public void RemoveFaction( EncounterFaction faction )
    {
      if ( faction == null )
        return;
      // Removing a faction leaves its characters in the context.
      m_factions.Remove( faction );
    }

    /// <summary>
    /// Find a faction by name.
    /// </summary>
    public EncounterFaction FindFactionByName( string factionName )
    {
      EncounterFaction found = m_factions.Find( delegate( EncounterFaction candidate )
                                                  {
                                                    // Name match is exact and case-sensitive. The first
                                                    // match wins.
                                                    return candidate.Name == factionName;
                                                  } );
      return found;
    }

    public void AddCharacter( Character character )
    {
      AddDomainObject( character );
    }

    /// <summary>
    /// Add all specified characters to game.
    /// </summary>
    public void AddCharacters( params Character[] characters )
    {
      AddDomainObjects( characters );
    }

    /// <summary>
    /// Synchronize this context with the passed in context.
    /// </summary>
    public void SyncContext( IGameContext other )
    {
      UIThemeId = other.UIThemeId;
      RulesOfEngagement = other.RulesOfEngagement;
      // The theme and rules are synced first and may each fire their own events before the object
      // sync runs.
      SyncDomainObjects( other );
    }

    /// <summary>
    /// Find a character controlled by a Participant
    /// </summary>
    public Character FindCharacterControlledByParticipant( string participantId, ParticipantRole participantRole )
    {
      // Returns the first controllable character found, or null if there is none.
      foreach ( Character character in FindObjects<Character>() )
      {
        if ( character.CanBeControlledBy( participantId, participantRole ) )
        {
          return character;
        }
      }
      return null;
    }
  }
}
