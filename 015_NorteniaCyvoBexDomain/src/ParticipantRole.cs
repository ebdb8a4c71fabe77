/*
 * Defines the fixed set of participant roles, each with a name and a list of action privileges;
 * equality and hashing use the name only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain {
  [Serializable]
  public class ParticipantRole : RichEnum<ParticipantRole>
  {
    public static readonly ParticipantRole Unknown = new ParticipantRole( "Unknown" );
    public static readonly ParticipantRole GM = new ParticipantRole( "GM", ActionPrivilege.All );
    public static readonly ParticipantRole Player = new ParticipantRole( "Player", ActionPrivilege.MoveOwnedObject );
    public static readonly ParticipantRole Observer = new ParticipantRole( "Observer" );

    /// <summary>
    /// Unknown is left out, so Values lists GM, Player and Observer; the same array is returned on
    /// every call.
    /// </summary>
    private static readonly ParticipantRole[] ValidValues = new ParticipantRole[] { GM, Player, Observer };
    private readonly string m_name;
    private List<ActionPrivilege> m_privileges;

    private ParticipantRole( string name, params ActionPrivilege[] privileges )
    {
      m_name = name;
      m_privileges = new List<ActionPrivilege>(privileges);
    }

    public static ParticipantRole[] Values
    {
      get
      {
        return ValidValues;
      }
    }

    public override bool Equals( Object obj )
    {
      if ( this == obj )
        return true;

      ParticipantRole rhs = obj as ParticipantRole;

      if ( rhs == null )
        return false;

      return Object.Equals( m_name, rhs.m_name );
    }

    public override int GetHashCode()
    {
      return m_name.GetHashCode();
    }

    public override string ToString()
    {
      return m_name;
    }

    public string Name { get { return m_name; } }

    public bool HasPrivilege( ActionPrivilege privilege )
    {
      // All grants everything: GM.HasPrivilege(MoveOwnedObject) and
      // Player.HasPrivilege(MoveOwnedObject) are true, Player.HasPrivilege(All) is false, and
      // Unknown and Observer hold no privileges.
      return m_privileges.Contains( ActionPrivilege.All ) || m_privileges.Contains( privilege );
    }

    public IEnumerable<ActionPrivilege> Privileges
    {
      get
      {
        // Returns the role's own list rather than a copy.
        return m_privileges;
      }
    }
  }
}
