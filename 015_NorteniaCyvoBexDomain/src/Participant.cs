using System;
using Newtonsoft.Json;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A member of a game or session: identity, role, host flag and the program version it runs.
  /// Carried in messages as JSON (id, name, role name, host flag, version text).
  /// </summary>
  [JsonObject( MemberSerialization.OptIn )]
  public class Participant : BaseNonRetrievableDomainObject
  {
    private static readonly object s_localLock = new object();
    private static Participant s_localParticipant;

    private ParticipantRole m_role;

    public event EventHandler RoleChanged;

    /// <summary>
    /// The participant owns itself, so construction never needs LocalParticipant.
    /// </summary>
    public Participant( Identity<string> identity, ParticipantRole role, bool isHost )
      : base( identity.Id, identity.Name, CyvoBexObjectTypeEnum.Participant, identity )
    {
      m_role = role;
      IsHost = isHost;
    }

    [JsonConstructor]
    private Participant( string id, string name, string roleName, bool isHost, string version )
      : this( new Identity<string>( id, name ), RichEnum<ParticipantRole>.Parse( roleName, ParticipantRole.Unknown ), isHost )
    {
      Version parsed;
      Version = Version.TryParse( version, out parsed ) ? parsed : null;
    }

    /// <summary>
    /// The user of this program. Built on first use from LocalUserProfile.Current as a player
    /// that does not host; startup code may replace it. Never null.
    /// </summary>
    public static Participant LocalParticipant
    {
      get
      {
        lock( s_localLock )
        {
          if( null == s_localParticipant )
          {
            LocalUserProfile profile = LocalUserProfile.Current;
            AppInfo appInfo = AppInfo.Current;
            s_localParticipant = new Participant( new Identity<string>( profile.UserId, profile.ScreenName ), ParticipantRole.Player, false )
                                 {
                                   Version = null == appInfo ? null : appInfo.ProductVersion
                                 };
          }
          return s_localParticipant;
        }
      }
      set
      {
        lock( s_localLock )
        {
          s_localParticipant = value;
        }
      }
    }

    /// <summary>
    /// Stands for a participant known only by identity, until its real data arrives.
    /// </summary>
    public static Participant CreatePlaceholder( Identity<string> identity )
    {
      return new Participant( identity, ParticipantRole.Unknown, false );
    }

    public string ParticipantId
    {
      get { return Id; }
    }

    public Identity<string> Identity
    {
      get { return new Identity<string>( Id, Name ); }
    }

    public ParticipantRole Role
    {
      get { return m_role; }
      set
      {
        m_role = value;
        EventUtility.FireEvent( RoleChanged, this, EventArgs.Empty );
      }
    }

    [JsonProperty]
    public string RoleName
    {
      get { return null == m_role ? null : m_role.Name; }
    }

    [JsonProperty]
    public bool IsHost { get; set; }

    public bool IsGM
    {
      get { return Equals( m_role, ParticipantRole.GM ); }
    }

    public Version Version { get; set; }

    public bool HasPrivilege( ActionPrivilege privilege )
    {
      return null != m_role && m_role.HasPrivilege( privilege );
    }

    /// <summary>
    /// Takes on a rejoining participant's data, so references to this instance see current data.
    /// </summary>
    public void Merge( Participant other )
    {
      Name = other.Name;
      Role = other.Role;
      IsHost = other.IsHost;
      Version = other.Version;
    }

    [JsonProperty( "Id" )]
    private string JsonId
    {
      get { return Id; }
    }

    [JsonProperty( "Name" )]
    private string JsonName
    {
      get { return Name; }
    }

    [JsonProperty( "Version" )]
    private string JsonVersion
    {
      get { return null == Version ? null : Version.ToString(); }
    }
  }
}
