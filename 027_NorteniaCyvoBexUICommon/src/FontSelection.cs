using System.Drawing;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Config;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Gives the font configured for each place the application draws text itself.
  /// </summary>
  public class FontSelection
  {
    public enum Context
    {
      CharacterPortrait,
      DieRollGraphics
    }

    private static readonly FontSelection s_default = new FontSelection();

    public static FontSelection Default
    {
      get { return s_default; }
    }

    /// <summary>
    /// Returns a new font on each call, which the caller disposes: the portrait font or the die
    /// font of the presentation settings, or the system's default font if none is set.
    /// </summary>
    public Font GetFont( Context context )
    {
      IPresentationConfig config = ApplicationConfig.Instance.PresentationConfig;
      FontAttributes attributes = context == Context.DieRollGraphics ? config.DieFont : config.PortraitFont;
      if( null == attributes )
      {
        return new Font( SystemFonts.DefaultFont, SystemFonts.DefaultFont.Style );
      }
      return attributes.CreateFont();
    }
  }
}
