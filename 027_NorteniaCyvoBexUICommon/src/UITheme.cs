using System.Drawing;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// A named look for the game window, chosen per game through GameContext.UIThemeId.
  /// </summary>
  public class UITheme
  {
    /// <summary>
    /// The theme used when no theme or an unknown one is asked for. Its texture is null, so the
    /// portrait bar shows its own wood texture.
    /// </summary>
    public static readonly UITheme Default = new UITheme( "Default", null );

    private readonly string m_id;
    private readonly Image m_portraitPanelTexture;

    public UITheme( string id, Image portraitPanelTexture )
    {
      m_id = id;
      m_portraitPanelTexture = portraitPanelTexture;
    }

    public string Id
    {
      get { return m_id; }
    }

    /// <summary>
    /// Background of the character portrait bar; may be null.
    /// </summary>
    public Image PortraitPanelTexture
    {
      get { return m_portraitPanelTexture; }
    }
  }
}
