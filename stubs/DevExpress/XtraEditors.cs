// Stand-in for the DevExpress.XtraEditors forms, buttons, labels, panels, check/progress/picture/
// radio editors and XtraMessageBox, written from the callers in this project. Each derives from the
// plain WinForms control it resembles, so it shows a real window under Mono.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
  /// <summary>
  /// Only MiddleCenter exists here; DevExpress's ImageLocation has more positions, such as TopLeft
  /// and MiddleLeft.
  /// </summary>
  public enum ImageLocation { MiddleCenter }

  /// <summary>Form whose Appearance (font, colours) applies to the form.</summary>
  public class XtraForm : Form
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();

    public XtraForm()
    {
      m_appearance.Changed += ( s, e ) => m_appearance.ApplyTo( this );
    }

    public AppearanceObject Appearance { get { return m_appearance; } }
  }

  public class XtraUserControl : UserControl
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();

    public XtraUserControl()
    {
      m_appearance.Changed += ( s, e ) => m_appearance.ApplyTo( this );
    }

    public AppearanceObject Appearance { get { return m_appearance; } }
  }

  /// <summary>Push button; stays an IButtonControl so it can be a form's Accept/CancelButton.</summary>
  public class SimpleButton : Button
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();
    private BorderStyles m_buttonStyle;
    private string m_toolTip;
    private SuperToolTip m_superTip;

    public SimpleButton()
    {
      m_appearance.Changed += ( s, e ) => m_appearance.ApplyTo( this );
    }

    public AppearanceObject Appearance { get { return m_appearance; } }

    public BorderStyles ButtonStyle
    {
      get { return m_buttonStyle; }
      set
      {
        m_buttonStyle = value;
        BorderStyleMap.ApplyToButton( this, value );
      }
    }

    public string ToolTip
    {
      get { return m_toolTip; }
      set { m_toolTip = value; SharedToolTip.Set( this, m_toolTip, m_superTip ); }
    }

    public SuperToolTip SuperTip
    {
      get { return m_superTip; }
      set { m_superTip = value; SharedToolTip.Set( this, m_toolTip, m_superTip ); }
    }

    /// <summary>
    /// The Click handlers run before the DialogResult reaches the form, so a modal form closes
    /// after them, as with the real button (Mono's modal form raises Closing on the assignment).
    /// </summary>
    protected override void OnClick( EventArgs e )
    {
      DialogResult result = DialogResult;
      DialogResult = DialogResult.None;
      base.OnClick( e );
      DialogResult = result;
      Form form = FindForm();
      if( result != DialogResult.None && null != form )
        form.DialogResult = result;
    }
  }

  /// <summary>
  /// Label that sizes itself to its text by default. With AllowHtmlString the markup tags are
  /// removed from the shown text.
  /// </summary>
  public class LabelControl : Label
  {
    private static readonly Regex s_tags = new Regex( "<[^>]*>" );
    private readonly AppearanceObject m_appearance = new AppearanceObject();
    private LabelAutoSizeMode m_autoSizeMode;
    private BorderStyles m_borderStyle;
    private bool m_allowHtmlString;
    private string m_toolTip;

    public LabelControl()
    {
      AutoSize = true;
      m_appearance.Changed += ( s, e ) =>
        {
          m_appearance.ApplyTo( this );
          AutoEllipsis = m_appearance.TextOptions.Trimming == Trimming.EllipsisCharacter;
        };
    }

    public AppearanceObject Appearance { get { return m_appearance; } }

    public ToolTipIconType ToolTipIconType { get; set; }

    public string ToolTip
    {
      get { return m_toolTip; }
      set { m_toolTip = value; SharedToolTip.Set( this, value, null ); }
    }

    public LabelAutoSizeMode AutoSizeMode
    {
      get { return m_autoSizeMode; }
      set
      {
        m_autoSizeMode = value;
        AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
        FitHeight();
      }
    }

    public new BorderStyles BorderStyle
    {
      get { return m_borderStyle; }
      set
      {
        m_borderStyle = value;
        base.BorderStyle = BorderStyleMap.ToWinForms( value );
      }
    }

    /// <summary>
    /// Tags are only stripped, so bold or colour markup shows as plain text here; DevExpress
    /// renders the tags it supports as formatting.
    /// </summary>
    public bool AllowHtmlString
    {
      get { return m_allowHtmlString; }
      set
      {
        m_allowHtmlString = value;
        if( value )
          Text = s_tags.Replace( Text, string.Empty );
      }
    }

    protected override void OnTextChanged( EventArgs e )
    {
      if( m_allowHtmlString && s_tags.IsMatch( Text ) )
      {
        Text = s_tags.Replace( Text, string.Empty );
        return;
      }
      base.OnTextChanged( e );
      FitHeight();
    }

    protected override void OnSizeChanged( EventArgs e )
    {
      base.OnSizeChanged( e );
      FitHeight();
    }

    /// <summary>Vertical mode: the width stays, the height follows the wrapped text.</summary>
    private void FitHeight()
    {
      if( m_autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0 )
        return;
      var text = TextRenderer.MeasureText( Text, Font, new Size( Math.Max( 1, Width - Padding.Horizontal ), int.MaxValue ),
                                           TextFormatFlags.WordBreak );
      Height = text.Height + Padding.Vertical;
    }
  }

  /// <summary>
  /// Container panel. Appearance.Image is painted as its background; OnLoaded runs once when the
  /// control is first created.
  /// </summary>
  public class PanelControl : Panel, ISupportInitialize
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();
    private BorderStyles m_borderStyle;
    private bool m_loaded;

    public PanelControl()
    {
      m_appearance.Changed += ( s, e ) =>
        {
          m_appearance.ApplyTo( this );
          Invalidate();
        };
    }

    public AppearanceObject Appearance { get { return m_appearance; } }

    public new BorderStyles BorderStyle
    {
      get { return m_borderStyle; }
      set
      {
        m_borderStyle = value;
        base.BorderStyle = BorderStyleMap.ToWinForms( value );
      }
    }

    protected virtual void OnLoaded() { }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      if( !m_loaded && !DesignMode )
      {
        m_loaded = true;
        OnLoaded();
      }
    }

    protected override void OnPaintBackground( PaintEventArgs e )
    {
      base.OnPaintBackground( e );
      if( null != m_appearance.Image )
        e.Graphics.DrawImage( m_appearance.Image, ClientRectangle );
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  /// <summary>Panel with a caption band (Text, CaptionImage) above its children.</summary>
  public class GroupControl : PanelControl
  {
    private readonly AppearanceObject m_appearanceCaption = new AppearanceObject();
    private Image m_captionImage;

    public GroupControl()
    {
      m_appearanceCaption.Changed += ( s, e ) => UpdateBand();
      UpdateBand();
    }

    public AppearanceObject AppearanceCaption { get { return m_appearanceCaption; } }

    public Image CaptionImage
    {
      get { return m_captionImage; }
      set { m_captionImage = value; UpdateBand(); }
    }

    private Font CaptionFont
    {
      get { return m_appearanceCaption.Options.UseFont && null != m_appearanceCaption.Font ? m_appearanceCaption.Font : Font; }
    }

    private int BandHeight
    {
      get { return Math.Max( CaptionFont.Height, null != m_captionImage ? m_captionImage.Height : 0 ) + 6; }
    }

    private void UpdateBand()
    {
      Padding = new Padding( Padding.Left, BandHeight, Padding.Right, Padding.Bottom );
      Invalidate();
    }

    protected override void OnTextChanged( EventArgs e )
    {
      base.OnTextChanged( e );
      Invalidate();
    }

    protected override void OnPaint( PaintEventArgs e )
    {
      base.OnPaint( e );
      var band = new Rectangle( 0, 0, Width, BandHeight );
      e.Graphics.FillRectangle( SystemBrushes.ControlDark, band );
      int x = 3;
      if( null != m_captionImage )
      {
        e.Graphics.DrawImage( m_captionImage, x, 3, m_captionImage.Width, m_captionImage.Height );
        x += m_captionImage.Width + 3;
      }
      var color = m_appearanceCaption.Options.UseForeColor ? m_appearanceCaption.ForeColor : ForeColor;
      TextRenderer.DrawText( e.Graphics, Text, CaptionFont, new Rectangle( x, 0, Width - x, band.Height ), color,
                             TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis );
    }
  }

  public class CheckEdit : CheckBox
  {
    private readonly RepositoryItemCheckEdit m_properties = new RepositoryItemCheckEdit();

    public CheckEdit()
    {
      // Only Caption reaches the check box here; ReadOnly, which in DevExpress stops the user
      // toggling the box, has no effect.
      m_properties.OwnerApply = () => Text = m_properties.Caption;
    }

    public RepositoryItemCheckEdit Properties { get { return m_properties; } }
  }

  public class ProgressBarControl : ProgressBar
  {
    private readonly RepositoryItemProgressBar m_properties = new RepositoryItemProgressBar();

    public RepositoryItemProgressBar Properties { get { return m_properties; } }

    public int Position
    {
      get { return Value; }
      set { Value = Math.Max( Minimum, Math.Min( Maximum, value ) ); }
    }
  }

  /// <summary>Picture box that shows Properties.NullText while it has no image.</summary>
  public class PictureEdit : PictureBox
  {
    private readonly RepositoryItemPictureEdit m_properties = new RepositoryItemPictureEdit();

    public PictureEdit()
    {
      // An editor has its own colour and font rather than its parent's (ImageSelector reads its
      // own BackColor and Font from this child).
      BackColor = SystemColors.Window;
      Font = DefaultFont;
      m_properties.OwnerApply = () =>
        {
          // Any mode other than Zoom shows the image unscaled here, whereas DevExpress's Stretch
          // and Squeeze modes scale it to the editor.
          SizeMode = m_properties.SizeMode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
          Invalidate();
        };
    }

    public RepositoryItemPictureEdit Properties { get { return m_properties; } }

    protected override void OnPaint( PaintEventArgs pe )
    {
      base.OnPaint( pe );
      if( null == Image && !string.IsNullOrEmpty( m_properties.NullText ) )
        TextRenderer.DrawText( pe.Graphics, m_properties.NullText, Font, ClientRectangle, ForeColor,
                               TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak );
    }
  }

  /// <summary>One radio button per Properties.Items entry, side by side.</summary>
  public class RadioGroup : FlowLayoutPanel
  {
    private readonly RepositoryItemRadioGroup m_properties = new RepositoryItemRadioGroup();
    private int m_selectedIndex = -1;

    public RadioGroup()
    {
      m_properties.OwnerApply = () =>
        {
          base.BorderStyle = BorderStyleMap.ToWinForms( m_properties.BorderStyle );
          m_properties.Appearance.ApplyTo( this );
        };
      m_properties.Items.Changed += ( s, e ) => RebuildButtons();
    }

    public event EventHandler SelectedIndexChanged;

    public RepositoryItemRadioGroup Properties { get { return m_properties; } }

    public int SelectedIndex
    {
      get { return m_selectedIndex; }
      set
      {
        if( value == m_selectedIndex )
          return;
        m_selectedIndex = value;
        for( int i = 0; i < Controls.Count; i++ )
          ( (RadioButton)Controls[i] ).Checked = i == value;
        if( null != SelectedIndexChanged )
          SelectedIndexChanged( this, EventArgs.Empty );
      }
    }

    private void RebuildButtons()
    {
      Controls.Clear();
      for( int i = 0; i < m_properties.Items.Count; i++ )
      {
        int index = i;
        var button = new RadioButton { Text = m_properties.Items[i].Description, AutoSize = true, Checked = i == m_selectedIndex };
        button.CheckedChanged += ( s, e ) =>
          {
            if( button.Checked )
              SelectedIndex = index;
          };
        Controls.Add( button );
      }
    }
  }

  /// <summary>
  /// This is a plain ListBox here, so items show no images, while DevExpress's ImageListBoxControl
  /// draws an image beside each item.
  /// </summary>
  public class ImageListBoxControl : ListBox, ISupportInitialize
  {
    public void BeginInit() { }
    public void EndInit() { }
  }

  /// <summary>Modal message box: shows the text with the icon and buttons asked for and returns the button chosen.</summary>
  public static class XtraMessageBox
  {
    public static DialogResult Show( IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
    {
      using( var form = new XtraForm() )
      {
        form.Text = caption;
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
        form.StartPosition = null != owner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
        form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
        form.AutoSize = true;
        form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

        var message = new Label { Text = text, AutoSize = true, MaximumSize = new Size( 480, 0 ), Dock = DockStyle.Fill, Padding = new Padding( 8 ) };
        form.Controls.Add( message );
        Icon sysIcon = IconOf( icon );
        if( null != sysIcon )
          form.Controls.Add( new PictureBox { Image = sysIcon.ToBitmap(), Size = new Size( 48, 48 ), SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Left } );

        var buttonRow = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };
        var results = ResultsOf( buttons );
        for( int i = results.Length - 1; i >= 0; i-- )
        {
          // The captions are the enum names, such as OK, Cancel, Yes and No, and not the
          // localisable captions DevExpress's message box uses.
          var button = new Button { Text = results[i].ToString(), DialogResult = results[i] };
          buttonRow.Controls.Add( button );
          if( 0 == i )
            form.AcceptButton = button;
          if( results[i] == DialogResult.Cancel || results.Length == 1 )
            form.CancelButton = button;
        }
        form.Controls.Add( buttonRow );
        return form.ShowDialog( owner );
      }
    }

    private static DialogResult[] ResultsOf( MessageBoxButtons buttons )
    {
      switch( buttons )
      {
        case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
        case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
        case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
        case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
        case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
        default: return new[] { DialogResult.OK };
      }
    }

    private static Icon IconOf( MessageBoxIcon icon )
    {
      switch( icon )
      {
        case MessageBoxIcon.Error: return SystemIcons.Error;
        case MessageBoxIcon.Warning: return SystemIcons.Warning;
        case MessageBoxIcon.Question: return SystemIcons.Question;
        case MessageBoxIcon.Information: return SystemIcons.Information;
        default: return null;
      }
    }
  }
}
