// Stand-in for the DevExpress.Utils, DevExpress.Utils.Drawing, DevExpress.Utils.Animation and
// DevExpress.LookAndFeel types (appearance, tool tips, image collections, drawing helpers), written
// from the callers in this project. Only the members the project uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
  public enum LookAndFeelStyle { UltraFlat }

  /// <summary>Style holder; the style is stored only.</summary>
  public class UserLookAndFeel
  {
    public LookAndFeelStyle Style { get; set; }
  }
}

namespace DevExpress.Utils.Animation
{
  /// <summary>Empty: the namespace is imported (CancelableOperation.cs) but none of its types are used.</summary>
  public static class NamespaceMarker { }
}

namespace DevExpress.Utils
{
  public enum DefaultBoolean { Default, True }
  public enum FormatType { None, Numeric }
  public enum HorzAlignment { Default, Near }
  public enum VertAlignment { Default, Top }
  public enum WordWrap { Default, NoWrap }
  public enum Trimming { Default, EllipsisCharacter }
  public enum ToolTipIconType { None, Information, Hand }

  /// <summary>
  /// Look settings of a control or item. Every change raises Changed so the owner can copy the
  /// values whose Use* flag is set onto itself.
  /// </summary>
  public class AppearanceObject
  {
    private Font m_font;
    private Color m_foreColor = Color.Empty;
    private Color m_backColor = Color.Empty;
    private Color m_backColor2 = Color.Empty;
    private Color m_borderColor = Color.Empty;
    private Image m_image;

    public AppearanceObject()
    {
      Options = new AppearanceOptions( this );
      TextOptions = new TextOptions( this );
    }

    public event EventHandler Changed;

    public AppearanceOptions Options { get; private set; }
    public TextOptions TextOptions { get; private set; }

    public Font Font { get { return m_font; } set { m_font = value; OnChanged(); } }
    public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; OnChanged(); } }
    public Color BackColor { get { return m_backColor; } set { m_backColor = value; OnChanged(); } }
    public Color BackColor2 { get { return m_backColor2; } set { m_backColor2 = value; OnChanged(); } }
    public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; OnChanged(); } }
    public Image Image { get { return m_image; } set { m_image = value; OnChanged(); } }

    internal void OnChanged()
    {
      if( null != Changed )
        Changed( this, EventArgs.Empty );
    }

    /// <summary>Copies font and colours whose Use* flag is set onto the control.</summary>
    internal void ApplyTo( Control control )
    {
      if( Options.UseFont && null != m_font )
        control.Font = m_font;
      if( Options.UseForeColor && !m_foreColor.IsEmpty )
        control.ForeColor = m_foreColor;
      if( Options.UseBackColor && !m_backColor.IsEmpty )
      {
        // Text boxes cannot show a transparent back colour; they keep their own.
        if( m_backColor.A == 255 || !( control is TextBoxBase ) )
          control.BackColor = m_backColor;
      }
    }
  }

  public class SerializableAppearanceObject : AppearanceObject { }

  public class AppearanceOptions
  {
    private readonly AppearanceObject m_owner;
    private bool m_useFont, m_useForeColor, m_useBackColor, m_useTextOptions, m_useBorderColor, m_useImage;

    internal AppearanceOptions( AppearanceObject owner )
    {
      m_owner = owner;
    }

    public bool UseFont { get { return m_useFont; } set { m_useFont = value; m_owner.OnChanged(); } }
    public bool UseForeColor { get { return m_useForeColor; } set { m_useForeColor = value; m_owner.OnChanged(); } }
    public bool UseBackColor { get { return m_useBackColor; } set { m_useBackColor = value; m_owner.OnChanged(); } }
    public bool UseTextOptions { get { return m_useTextOptions; } set { m_useTextOptions = value; m_owner.OnChanged(); } }
    public bool UseBorderColor { get { return m_useBorderColor; } set { m_useBorderColor = value; m_owner.OnChanged(); } }
    public bool UseImage { get { return m_useImage; } set { m_useImage = value; m_owner.OnChanged(); } }
  }

  public class TextOptions
  {
    private readonly AppearanceObject m_owner;
    private HorzAlignment m_hAlignment;
    private VertAlignment m_vAlignment;
    private WordWrap m_wordWrap;
    private Trimming m_trimming;

    internal TextOptions( AppearanceObject owner )
    {
      m_owner = owner;
    }

    public HorzAlignment HAlignment { get { return m_hAlignment; } set { m_hAlignment = value; m_owner.OnChanged(); } }
    public VertAlignment VAlignment { get { return m_vAlignment; } set { m_vAlignment = value; m_owner.OnChanged(); } }
    public WordWrap WordWrap { get { return m_wordWrap; } set { m_wordWrap = value; m_owner.OnChanged(); } }
    public Trimming Trimming { get { return m_trimming; } set { m_trimming = value; m_owner.OnChanged(); } }
  }

  /// <summary>Display format of a numeric editor, e.g. "N0".</summary>
  public class FormatInfo
  {
    public string FormatString { get; set; }
    public FormatType FormatType { get; set; }
  }

  /// <summary>Keyboard shortcut of an editor button; stored only.</summary>
  public class KeyShortcut
  {
    private readonly Keys m_key;

    public KeyShortcut( Keys key )
    {
      m_key = key;
    }
  }

  /// <summary>List of images read by index.</summary>
  public class ImageCollection : Component
  {
    private readonly ImageCollectionImages m_images = new ImageCollectionImages();

    public ImageCollectionImages Images { get { return m_images; } }
    public Size ImageSize { get; set; }

    public void Clear()
    {
      m_images.Clear();
    }
  }

  public class ImageCollectionImages : Collection<Image> { }

  #region Tool tips

  /// <summary>Rich tool tip: an ordered list of title, text and separator lines.</summary>
  public class SuperToolTip
  {
    private readonly ToolTipItemCollection m_items = new ToolTipItemCollection();

    public ToolTipItemCollection Items { get { return m_items; } }

    /// <summary>Plain text of all lines, title first, separators as blank lines.</summary>
    internal string ToText()
    {
      var lines = new List<string>();
      foreach( BaseToolTipItem item in m_items )
      {
        var textItem = item as ToolTipItem;
        lines.Add( null != textItem ? textItem.Text : string.Empty );
      }
      return string.Join( Environment.NewLine, lines.ToArray() );
    }
  }

  public abstract class BaseToolTipItem { }

  public class ToolTipItem : BaseToolTipItem
  {
    public string Text { get; set; }
    public int LeftIndent { get; set; }
  }

  public class ToolTipTitleItem : ToolTipItem
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();

    public AppearanceObject Appearance { get { return m_appearance; } }
    public Image Image { get; set; }
  }

  public class ToolTipSeparatorItem : BaseToolTipItem { }

  public class ToolTipItemCollection : Collection<BaseToolTipItem>
  {
    public ToolTipTitleItem AddTitle( string title )
    {
      var item = new ToolTipTitleItem { Text = title };
      Add( item );
      return item;
    }

    public ToolTipItem Add( string text )
    {
      var item = new ToolTipItem { Text = text };
      Add( item );
      return item;
    }

    public ToolTipSeparatorItem AddSeparator()
    {
      var item = new ToolTipSeparatorItem();
      Add( item );
      return item;
    }
  }

  /// <summary>One WinForms ToolTip shared by all stand-in controls that carry a tip.</summary>
  internal static class SharedToolTip
  {
    private static ToolTip s_toolTip;

    public static void Set( Control control, string text, SuperToolTip superTip )
    {
      if( null == s_toolTip )
        s_toolTip = new ToolTip();
      string tip = null != superTip ? superTip.ToText() : text;
      s_toolTip.SetToolTip( control, tip ?? string.Empty );
    }
  }

  /// <summary>Runs an update on the thread that owns the control (workers may change items).</summary>
  internal static class UiThread
  {
    public static void Run( Control control, Action action )
    {
      if( null != control && control.IsHandleCreated && control.InvokeRequired )
        control.BeginInvoke( action );
      else
        action();
    }
  }

  #endregion
}

namespace DevExpress.Utils.Drawing
{
  /// <summary>Wraps a Graphics for measuring; Dispose releases it.</summary>
  public class GraphicsCache : IDisposable
  {
    public GraphicsCache( Graphics graphics )
    {
      Graphics = graphics;
    }

    public Graphics Graphics { get; private set; }

    public void Dispose()
    {
      Graphics.Dispose();
    }
  }

  public class ObjectInfoArgs
  {
    public Rectangle Bounds { get; set; }
  }

  /// <summary>Border of an editor of the given width in pixels.</summary>
  public class BorderPainter
  {
    private readonly int m_width;

    public BorderPainter( int width )
    {
      m_width = width;
    }

    public Rectangle CalcBoundsByClientRectangle( ObjectInfoArgs e )
    {
      var bounds = e.Bounds;
      bounds.Inflate( m_width, m_width );
      return bounds;
    }
  }
}
