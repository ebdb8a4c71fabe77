using System;
using System.Drawing;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// An XtraUserControl
  /// </summary>
  public partial class ColorSchemeEdit
    : XtraUserControl
  {
    [NonSerialized]
    private readonly ColorScheme m_defaultColorScheme = new ColorScheme( Color.WhiteSmoke, Color.Crimson );
    [NonSerialized]
    private ColorScheme m_colorScheme;

    /// <summary>
    /// Occurs when <see cref="ColorScheme"/> is changed.
    /// </summary>
    public event EventHandler ColorSchemeChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorSchemeEdit"/> class.
    /// </summary>
    public ColorSchemeEdit()
    {
      InitializeComponent();
    }

    static void SetButtonColor(ColorEdit ctrl, Color color)
    {
      // Buttons[0] is the single glyph button each editor is built with. Its back colour is what
      // shows the chosen colour.
      ctrl.Properties.Buttons[0].Appearance.BackColor = color;
    }

    /// <summary>
    /// The colour that is used by <see cref="Nortenia.Commons.UI.ColorScheme.Background" />
    /// </summary>
    /// <value>The colour that is used by <see cref="Nortenia.Commons.UI.ColorScheme.Background" /></value>
    public Color ColorSchemeBackgroundColor
    {
      get
      {
        return ColorScheme.Background;
      }
      set
      {
        // Builds a new scheme and keeps the current foreground, which may come from the default
        // scheme.
        ColorScheme = new ColorScheme( ColorSchemeForegroundColor, value );
      }
    }

    /// <summary>
    /// The colour that is used by <see cref="Nortenia.Commons.UI.ColorScheme.Foreground" />.
    /// </summary>
    /// <value>The colour that is used by <see cref="Nortenia.Commons.UI.ColorScheme.Foreground" />.</value>
    public Color ColorSchemeForegroundColor
    {
      get
      {
        return ColorScheme.Foreground;
      }
      set
      {
        ColorScheme = new ColorScheme( value, ColorSchemeBackgroundColor );
      }
    }

    /// <summary>
    /// The active color scheme.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    public ColorScheme ColorScheme
    {
      get
      {
        // Falls back to the WhiteSmoke foreground and Crimson background until a scheme is set, so
        // this never returns null.
        return null != m_colorScheme ? m_colorScheme : m_defaultColorScheme;
      }
      set
      {
        // Assigning a scheme that ColorScheme's Equals treats as equal does nothing and fires no
        // event.
        if ( Object.Equals( m_colorScheme, value ) )
          return;

        m_colorScheme = value;
        // value must not be null once a scheme has been set, because its colours are read here.
        // Only the editor buttons' back colours change.
        ColorSchemeEdit.SetButtonColor( btnForeColor, value.Foreground );
        ColorSchemeEdit.SetButtonColor( btnBackColor, value.Background );
        // Fired last, so handlers see both the new scheme and the updated buttons.
        EventUtility.FireEvent( ColorSchemeChanged, this, EventArgs.Empty );
      }
    }

    void btnBackColor_ColorChanged( object sender, EventArgs e )
    {
      ColorSchemeBackgroundColor = btnBackColor.Color;
    }

    void btnForeColor_ColorChanged( object sender, EventArgs e )
    {
      ColorSchemeForegroundColor = btnForeColor.Color;
    }
  }
}
