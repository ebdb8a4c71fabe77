/*
 * A persisted, named setting resource whose id comes from its base class; GetRef pairs that id
 * with the name as an Identity, and ToString returns the name.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Persist;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A GameSetting is a console wide setting that persists.
  /// </summary>
  [Serializable]
  public class GameSetting : BaseReferencedResource
  {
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

    private string m_name;

    public GameSetting( string id, string name )
      : base( id )
    {
      m_name = name;
    }

    public override string ToString()
    {
      return m_name;
    }

    public Identity<string> GetRef()
    {
      return new Identity<string>( Id, m_name );
    }
  }
}
