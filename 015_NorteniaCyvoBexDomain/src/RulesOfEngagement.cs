using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// The table policies. By default the local participant controls what it controls, and a GM
  /// controls every character; at an "Open Table" everyone may view every object.
  /// </summary>
  public class RulesOfEngagement : IRulesOfEngagement
  {
    private static readonly IRulesOfEngagement s_default = new RulesOfEngagement( "Default", false );
    private static readonly IRulesOfEngagement s_openTable = new RulesOfEngagement( "Open Table", true );
    private static IRulesOfEngagement s_current = s_default;

    private readonly string m_name;
    private readonly bool m_isOpenTable;

    private RulesOfEngagement( string name, bool isOpenTable )
    {
      m_name = name;
      m_isOpenTable = isOpenTable;
    }

    /// <summary>
    /// The policy in force; never null.
    /// </summary>
    public static IRulesOfEngagement Current
    {
      get { return s_current; }
      set { s_current = value ?? s_default; }
    }

    /// <summary>
    /// A null or unknown name gives the default policy.
    /// </summary>
    public static IRulesOfEngagement FromString( string name )
    {
      return Equals( name, s_openTable.Name ) ? s_openTable : s_default;
    }

    public string Name
    {
      get { return m_name; }
    }

    public bool LocalParticipantCanControlObject( IDomainObject obj )
    {
      if( m_isOpenTable || obj.ControlledByLocalParticipant ) return true;
      var character = obj as Character;
      return null != character && character.CanBeControlledBy( Participant.LocalParticipant );
    }

    public override string ToString()
    {
      return m_name;
    }
  }
}
