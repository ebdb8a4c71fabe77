namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// An attribute that characters of a game system carry; it is calculated when it has a formula.
  /// </summary>
  public class GameSystemAttribute
  {
    private readonly string m_id;
    private readonly string m_name;
    private readonly GameSystemAttributeTypeEnum m_attributeType;

    public GameSystemAttribute( string id, string name, GameSystemAttributeTypeEnum attributeType )
    {
      m_id = id;
      m_name = name;
      m_attributeType = attributeType;
    }

    public string Id
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public GameSystemAttributeTypeEnum AttributeType
    {
      get { return m_attributeType; }
    }

    public string Formula { get; set; }

    public string DefaultValue { get; set; }

    public bool IsCalculated
    {
      get { return !string.IsNullOrEmpty( Formula ); }
    }
  }
}
