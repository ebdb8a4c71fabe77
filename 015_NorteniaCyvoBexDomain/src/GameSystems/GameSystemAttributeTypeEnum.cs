using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// The kind of value a game system attribute holds, written and read by its display name.
  /// </summary>
  public class GameSystemAttributeTypeEnum : RichEnum<GameSystemAttributeTypeEnum>
  {
    public static readonly GameSystemAttributeTypeEnum Text = new GameSystemAttributeTypeEnum( "Text" );
    public static readonly GameSystemAttributeTypeEnum Number = new GameSystemAttributeTypeEnum( "Number" );

    private static readonly GameSystemAttributeTypeEnum[] s_values = { Text, Number };
    private readonly string m_displayName;

    private GameSystemAttributeTypeEnum( string displayName )
    {
      m_displayName = displayName;
    }

    public static GameSystemAttributeTypeEnum[] Values
    {
      get { return s_values; }
    }

    /// <summary>
    /// An unknown or missing name gives Text, the generic kind.
    /// </summary>
    public static GameSystemAttributeTypeEnum FromDisplayName( string displayName )
    {
      return Parse( displayName, Text );
    }

    public override string ToString()
    {
      return m_displayName;
    }
  }
}
