/*
 * Holds the process-wide current user identity; until a real profile is assigned to Current, a
 * placeholder with id "0" reports IsInitialized false.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class LocalUserProfile
  {
    public event EventHandler NameChanged;

    private static readonly object s_currentInstanceLock = new object();
    private static LocalUserProfile s_current;

    private Identity<String> m_identity;
    private readonly bool m_isInitialized;

    private LocalUserProfile()
    {
      m_identity = new Identity<string>( "0", "Unknown" );
      m_isInitialized = false;
    }

    public LocalUserProfile( string lastScreenName, string userId )
    {
      m_identity = new Identity<string>( userId, lastScreenName );
      m_isInitialized = true;
    }

    public bool IsInitialized
    {
      get
      {
        return m_isInitialized;
      }
    }

    public static LocalUserProfile Current
    {
      get
      {
        lock ( s_currentInstanceLock )
        {
          // Assigning null to Current is undone here: the next read creates a fresh placeholder.
          if ( null == s_current )
          {
            s_current = new LocalUserProfile();
          }
        }
        return s_current;
      }
      set
      {
        lock ( s_currentInstanceLock )
        {
          s_current = value;
        }
      }
    }

    public string ScreenName
    {
      get
      {
        // A null name reads as an empty string.
        return m_identity.Name ?? string.Empty;
      }
      set
      {
        // The Identity is replaced rather than edited and keeps the same id; NameChanged fires
        // even when the name is unchanged.
        m_identity = new Identity<string>( m_identity.Id, value );
        if (null != NameChanged)
        {
          NameChanged( this, EventArgs.Empty );
        }
      }
    }

    public String UserId
    {
      get
      {
        return m_identity.Id;
      }
    }

    public Identity<String> Identity
    {
      get
      {
        return m_identity;
      }
    }
  }
}
