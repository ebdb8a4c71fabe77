/*
 * Wraps a shared Character with state for one encounter: an initiative score, an initiative spec
 * string and a list of conditions. Name and Portrait read through to the character. Renaming
 * through Name writes to the character and raises CharacterNameChanged, which EncounterFaction
 * uses to re-key its dictionary. Setting InitiativeScore raises InitiativeScoreChanged, which
 * Encounter uses to re-sort its combatants. Equality and hashing cover the character, score, spec
 * and condition set, and Copy builds a separate status over the same character.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A Character with encounter state meta-data associated with it.
  /// </summary>
  [Serializable]
  public class CharacterStatus : ICombatantManipulator, ICopyable<CharacterStatus>, IEquatable<CharacterStatus>
  {
    /// <summary>
    /// Event payload carrying the status that raised the event, so a handler attached to many
    /// statuses can tell which one changed.
    /// </summary>
    public class CharacterStatusEventArgs : EventArgs
    {
      private readonly CharacterStatus characterStatus;

      public CharacterStatusEventArgs( CharacterStatus characterStatus )
      {
        this.characterStatus = characterStatus;
      }

      public CharacterStatus CharacterStatus
      {
        get
        {
          return characterStatus;
        }
      }
    }

    public event EventHandler<CharacterStatusEventArgs> CharacterNameChanged;
    public event EventHandler<CharacterStatusEventArgs> PortraitChanged;
    public event EventHandler<CharacterStatusEventArgs> InitiativeScoreChanged;
    public event EventHandler<CharacterStatusEventArgs> InitiativeSpecChanged;

    private readonly Character m_character;
    private Score m_initiativeScore = null;
    private readonly List<string> m_conditions = new List<string>();
    private string m_initiativeSpec;

    public CharacterStatus( Character character )
    {
      m_character = character;
      // Relays the character's portrait change as this status's PortraitChanged, with this status
      // as sender. Each status built on the same character, copies included, adds its own relay.
      m_character.PortraitChanged += delegate { EventUtility.FireEvent( PortraitChanged, this, new CharacterStatusEventArgs( this ) ); };
    }

    public string Name
    {
      get
      {
        return m_character.Name;
      }
      set
      {
        m_character.Name = value;

        // CharacterNameChanged is raised only here, so renaming the Character object directly does
        // not reach faction handlers that re-key by name.
        if ( null != CharacterNameChanged )
        {
          CharacterNameChanged( this, new CharacterStatusEventArgs( this ) );
        }
      }
    }

    public override string ToString()
    {
      return Name + " status";
    }

    public bool Equals( CharacterStatus other )
    {
      // The null test goes through the overloaded == operator, which settles nulls inside
      // object.Equals before any call back into this method, so it does not recurse.
      if ( null == other )
        return false;
      if ( ReferenceEquals( this, other ) )
        return true;
      // Conditions are checked both ways, so two statuses count as equal when they hold the same
      // set of conditions.
      return Equals( other.m_character, m_character ) && Equals( other.m_initiativeScore, m_initiativeScore ) && other.m_conditions.TrueForAll( m_conditions.Contains ) && m_conditions.TrueForAll( delegate( string x )
                                                                                                                                          {
                                                                                                                                            return other.m_conditions.Contains( x );
                                                                                                                                          } ) && Equals( other.m_initiativeSpec, m_initiativeSpec );
    }

    public override bool Equals( object obj )
    {
      if ( ReferenceEquals( null, obj ) )
        return false;
      if ( ReferenceEquals( this, obj ) )
        return true;
      // Requires an exact type match, so a subclass instance is never equal to a CharacterStatus.
      if ( obj.GetType() != typeof( CharacterStatus ) )
        return false;
      return Equals( (CharacterStatus)obj );
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Arithmetic wraps silently; with only a character hash h and everything else null or
        // empty, the result is h*397*397*397 modulo 2^32.
        int result = ( m_character != null ? m_character.GetHashCode() : 0 );
        result = ( result*397 ) ^ ( m_initiativeScore != null ? m_initiativeScore.GetHashCode() : 0 );
        // Hashes the distinct conditions without regard to order, matching Equals.
        result = ( result*397 ) ^ ( m_conditions != null ? m_conditions.Distinct().Aggregate( 0, ( h, c ) => h ^ ( c != null ? c.GetHashCode() : 0 ) ) : 0 );
        result = ( result*397 ) ^ ( m_initiativeSpec != null ? m_initiativeSpec.GetHashCode() : 0 );
        return result;
      }
    }

    public static bool operator ==( CharacterStatus left, CharacterStatus right )
    {
      // Static object.Equals treats two nulls as equal and one null as unequal; otherwise the
      // instance Equals decides.
      return Equals( left, right );
    }

    public static bool operator !=( CharacterStatus left, CharacterStatus right )
    {
      return !Equals( left, right );
    }

    public Image Portrait
    {
      get
      {
        return m_character.Portrait;
      }
    }

    public string InitiativeSpec
    {
      get
      {
        return m_initiativeSpec;
      }
      set
      {
        // The event fires on every assignment, even when the value is unchanged.
        m_initiativeSpec = value;
        if ( null != InitiativeSpecChanged )
        {
          InitiativeSpecChanged( this, new CharacterStatusEventArgs( this ) );
        }
      }
    }

    public void ClearInitiative()
    {
      // Goes through the property setter, so InitiativeScoreChanged still fires.
      InitiativeScore = null;
    }

    public bool IsMissingInitiative
    {
      get
      {
        return null == m_initiativeScore;
      }
    }

    public Score InitiativeScore
    {
      get
      {
        return m_initiativeScore;
      }
      set
      {
        // Fires on every assignment, including null; inside an Encounter each firing re-sorts the
        // whole combatant list.
        m_initiativeScore = value;
        if ( InitiativeScoreChanged != null )
        {
          InitiativeScoreChanged( this, new CharacterStatusEventArgs( this ) );
        }
      }
    }

    public Character Character
    {
      get
      {
        return m_character;
      }
    }

    private const string s_typeName = "CharacterStatus";

    public static string TypeName
    {
      get
      {
        return s_typeName;
      }
    }

    public CharacterStatus Copy()
    {
      // The copy shares the Character object but inherits none of this status's event subscribers;
      // the score is duplicated through Score.Copy rather than shared by reference.
      CharacterStatus retVal = new CharacterStatus( m_character );
      retVal.m_conditions.AddRange( m_conditions );
      retVal.m_initiativeScore = ( m_initiativeScore == null ) ? null : m_initiativeScore.Copy();
      retVal.m_initiativeSpec = m_initiativeSpec;
      return retVal;
    }
  }
}
