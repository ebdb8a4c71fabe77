using System.Drawing;

namespace Nortenia.Commons.EventHandling
{
  /// <summary>
  /// Display data for a command; only IsCheckable can be changed after construction.
  /// </summary>
  public class CommandMetaInfo
  {
    /// <summary>
    /// Only the caption is required; the hint and icon are optional and may be null.
    /// </summary>
    public CommandMetaInfo( string caption, string hint = null, Bitmap icon = null )
    {
      Caption = caption;
      Hint = hint;
      Icon = icon;
    }

    public string Caption
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the explanatory text to be displayed below the label. This may 
    /// be null.
    /// </summary>
    public string Hint
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the icon image for the command. This may be null.
    /// </summary>
    public Bitmap Icon
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the boolean indicating if this button is represents a "checkbox" calling for an on/off action. Defaults to false.
    /// </summary>
    public bool IsCheckable
    {
      get;
      set;
    }
  }
}
