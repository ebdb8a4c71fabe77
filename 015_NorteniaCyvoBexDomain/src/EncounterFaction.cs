/*
 * Holds a named group of combatants as CharacterStatus objects keyed by character name, and raises
 * CharacterAdded and CharacterRemoved as members change. Adding a Character wraps it in a new
 * status and subscribes to its rename event, so the dictionary key follows the name. Bulk
 * operations set, compute or clear initiative on every member, and enumeration yields the
 * statuses. Copy builds a faction with its own dictionary and its own rename subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class EncounterFaction : IEnumerable<CharacterStatus>, ICopyable<EncounterFaction>
  {
    public static string PlayerFactionName = "Player Characters";

    public static EncounterFaction CreatePlayerFaction()
    {
      return new EncounterFaction( PlayerFactionName, true );
    }

    public enum CharacterRemovalReason
    {
      None = 0,
      Death = 1,
      Disengaged = 2
    }

    private readonly bool m_isPlayerFaction;
    private Dictionary<string, CharacterStatus> m_characters = new Dictionary<string, CharacterStatus>();
    private string m_groupName;

    public event EventHandler<CharacterStatus.CharacterStatusEventArgs> CharacterAdded;
    public event EventHandler<CharacterStatus.CharacterStatusEventArgs> CharacterRemoved;

    /// <summary>
    /// Create a group containing no characters.
    /// </summary>
    public EncounterFaction( bool isPlayerFaction )
      : this( "", isPlayerFaction )
    {
    }

    /// <summary>
    /// Create a group containing no characters.
    /// </summary>
    /// <param name="groupName">the group name</param>
    public EncounterFaction( string groupName, bool isPlayerFaction )
      : this( groupName, isPlayerFaction, null )
    {
    }

    /// <summary>
    /// Create a group containing the specified set of characters.
    /// </summary>
    /// <param name="groupName">The group name</param>
    /// <param name="characters">characters that are in group</param>
    public EncounterFaction( string groupName, bool isPlayerFaction, params Character[] characters )
    {
      m_groupName = groupName;
      m_isPlayerFaction = isPlayerFaction;
      // The params array is null when the two-argument constructor passes null through, so this
      // check is needed.
      if ( null != characters )
      {
        foreach ( Character character in characters )
        {
          Add( character );
        }
      }
    }

    /// <summary>
    /// Create a group containing characters spawned from the specified template and uses specified name.
    /// </summary>
    /// <param name="groupName">The group name</param>
    /// <param name="template">Template from which to spawn characters</param>
    /// <param name="count">number of characters</param>
    public EncounterFaction( string groupName, Character template, int count )
    {
      // Leaves the faction flagged as non-player, since m_isPlayerFaction keeps its default.
      m_groupName = groupName;
      Add( template, count );
    }

    public override bool Equals( Object obj )
    {
      // No == operator is defined on this class, so this is a reference check.
      if ( this == obj )
        return true;

      EncounterFaction rhs = obj as EncounterFaction;

      if ( rhs == null )
        return false;

      return Equals( m_groupName, rhs.m_groupName ) && DictionaryUtility.SameKeys( m_characters, rhs.m_characters );
    }

    public override int GetHashCode()
    {
      // Hashes the group name only, so factions that are Equal hash alike.
      return ( null == m_groupName ) ? 0 : m_groupName.GetHashCode();
    }

    public override string ToString()
    {
      return m_groupName + " (" + Count + " members)";
    }

    public CharacterStatus this[string characterName]
    {
      get
      {
        // Throws KeyNotFoundException for a name not in the faction; check with ContainsCharacter
        // first.
        return m_characters[ characterName ];
      }
    }

    public bool ContainsCharacter( string characterName )
    {
      return m_characters.ContainsKey( characterName );
    }

    public string Name
    {
      get
      {
        return m_groupName;
      }
      set
      {
        m_groupName = value;
      }
    }

    public bool IsPlayerFaction
    {
      get
      {
        return m_isPlayerFaction;
      }
    }

    public int Size
    {
      get
      {
        return m_characters.Count;
      }
    }

    public void Remove( CharacterStatus charStat, CharacterRemovalReason reason )
    {
      // Removes by the status's current name, which matches its key after any successful
      // re-keying, and detaches the rename handler.
      m_characters.Remove( charStat.Name );
      charStat.CharacterNameChanged -= charStat_CharacterNameChanged;

      if ( null != CharacterRemoved )
      {
        CharacterRemoved( this, new CharacterStatus.CharacterStatusEventArgs( charStat ) );
      }
    }

    public void Add( Character character )
    {
      if ( character == null )
        return;

      // FactionName is set before the duplicate check, so a character whose name is already taken
      // is still stamped with this faction's name but is not added.
      character.FactionName = m_groupName;
      // Names are unique keys: a later character with a taken name is skipped, and no
      // CharacterAdded fires.
      if ( !m_characters.ContainsKey( character.Name ) )
      {
        CharacterStatus characterStatus = new CharacterStatus( character );
        characterStatus.CharacterNameChanged += charStat_CharacterNameChanged;
        m_characters.Add( character.Name, characterStatus );
        if ( null != CharacterAdded )
        {
          CharacterAdded( this, new CharacterStatus.CharacterStatusEventArgs( characterStatus ) );
        }
      }
    }

    private void charStat_CharacterNameChanged( object sender, CharacterStatus.CharacterStatusEventArgs e )
    {
      CharacterStatus oldCharStat = null;
      string oldCharStatKey = null;
      // Finds the entry whose key no longer matches its status's name and re-keys it. Renaming
      // onto an existing member's name leaves the entry under its old key.
      lock ( m_characters )
      {
        // Worked case: a status keyed "Orc 1" and renamed to "Grak" is found under "Orc 1", then
        // removed and re-added under "Grak".
        foreach ( string key in m_characters.Keys )
        {
          CharacterStatus candidate = m_characters[ key ];
          if ( candidate == e.CharacterStatus && !candidate.Name.Equals( key ) )
          {
            oldCharStat = candidate;
            oldCharStatKey = key;
            break;
          }
        }
        // The changes happen after the foreach has exited, because modifying the dictionary while
        // enumerating its keys would throw.
        if ( null != oldCharStat && !m_characters.ContainsKey( oldCharStat.Name ) )
        {
          m_characters.Remove( oldCharStatKey );
          m_characters.Add( oldCharStat.Name, oldCharStat );
        }
      }
    }

    public void Add( Character template, int count )
    {
      // Each spawned character goes through Add, so any whose name already exists is skipped.
      Character[] characters = Character.NewFromTemplate( template, count );
      foreach ( Character character in characters )
      {
        Add( character );
      }
    }

    public int Count
    {
      get
      {
        return m_characters.Count;
      }
    }

    public void CalcInitiative( InitiativeCalculator calc )
    {
      foreach ( CharacterStatus charStatus in m_characters.Values )
      {
        // Each assignment fires InitiativeScoreChanged, so inside an Encounter the combatant list
        // is re-sorted once per member.
        charStatus.InitiativeScore = calc.CalcInitiative( charStatus );
      }
    }

    public bool IsMissingInitiative
    {
      get
      {
        // True if any member lacks a score; an empty faction reports false.
        foreach ( CharacterStatus charStatus in m_characters.Values )
        {
          if ( charStatus.IsMissingInitiative )
          {
            return true;
          }
        }
        return false;
      }
    }

    public void SetInitiative( Score score )
    {
      foreach ( CharacterStatus charStatus in m_characters.Values )
      {
        // Every member receives the same Score instance, not a copy.
        charStatus.InitiativeScore = score;
      }
    }

    public void ClearInitiative()
    {
      foreach ( CharacterStatus charStatus in m_characters.Values )
      {
        charStatus.ClearInitiative();
      }
    }

    public IEnumerator<CharacterStatus> GetEnumerator()
    {
      // Yields the dictionary's values; Dictionary promises no particular order, so callers
      // needing initiative order use Encounter.AllCombatants.
      return m_characters.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #region ICopyable<EncounterFaction> Members

    public EncounterFaction Copy()
    {
      EncounterFaction faction = new EncounterFaction( m_groupName, m_isPlayerFaction );
      // The copy wires its own rename handlers to its members, so renames re-key its dictionary.
      faction.m_characters = CollectionUtility.CopyDictionary( m_characters );
      foreach ( CharacterStatus charStatus in faction.m_characters.Values )
      {
        charStatus.CharacterNameChanged += faction.charStat_CharacterNameChanged;
      }
      return faction;
    }
    #endregion
  }
}
