// Stand-in for the DevExpress text editor family (TextEdit, ButtonEdit, SpinEdit, ComboBoxEdit,
// CheckedComboBoxEdit, ColorEdit, MemoEdit) and DevExpress.XtraEditors.ViewInfo, written from the
// callers in this project. All are TextBoxes; side buttons are child Buttons, drop-downs are
// ToolStrip drop-downs and the colour picker is the ColorDialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  /// <summary>
  /// Single-line editor. EditValue mirrors Text (null when empty) and EditValueChanged follows
  /// TextChanged. Properties are applied whenever they change.
  /// </summary>
  public class TextEdit : TextBox
  {
    private readonly RepositoryItemTextEdit m_properties;
    private string m_toolTip;
    private SuperToolTip m_superTip;

    public TextEdit()
    {
      m_properties = CreateProperties();
      m_properties.OwnerApply = ApplyProperties;
    }

    internal virtual RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemTextEdit();
    }

    public RepositoryItemTextEdit Properties { get { return m_properties; } }

    public event EventHandler EditValueChanged;

    /// <summary>
    /// EditValue is only Text here: an assigned value is kept as its string, and an empty box reads
    /// back as null; a DevExpress TextEdit keeps the assigned object, such as an int, as its
    /// EditValue.
    /// </summary>
    public virtual object EditValue
    {
      get { return 0 == Text.Length ? null : Text; }
      set { Text = null == value ? string.Empty : value.ToString(); }
    }

    public new BorderStyles BorderStyle
    {
      get { return m_properties.BorderStyle; }
      set { m_properties.BorderStyle = value; }
    }

    /// <summary>
    /// This is stored only, and no icon is shown with the tooltip here, unlike DevExpress, which
    /// draws the chosen icon in it.
    /// </summary>
    public ToolTipIconType ToolTipIconType { get; set; }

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

    internal virtual bool TextEditorDisabled { get { return false; } }

    internal virtual void ApplyProperties()
    {
      ReadOnly = m_properties.ReadOnly || TextEditorDisabled;
      base.BorderStyle = BorderStyleMap.ToWinForms( m_properties.BorderStyle );
      if( m_properties.MaxLength > 0 )
        MaxLength = m_properties.MaxLength;
      if( !Multiline )
        AutoSize = m_properties.AutoHeight;
      m_properties.Appearance.ApplyTo( this );
    }

    protected void OnEditValueChanged()
    {
      if( null != EditValueChanged )
        EditValueChanged( this, EventArgs.Empty );
    }

    protected override void OnTextChanged( EventArgs e )
    {
      base.OnTextChanged( e );
      OnEditValueChanged();
    }

    /// <summary>With ValidateOnEnterKey, Enter validates the editor without moving the focus.</summary>
    protected override void OnKeyDown( KeyEventArgs e )
    {
      base.OnKeyDown( e );
      if( e.KeyCode == Keys.Enter && m_properties.ValidateOnEnterKey )
      {
        var args = new CancelEventArgs();
        OnValidating( args );
        if( !args.Cancel )
          OnValidated( EventArgs.Empty );
      }
    }
  }

  /// <summary>
  /// Text editor with side buttons, one child Button per Properties.Buttons entry. A click raises
  /// ButtonClick with that button, then the editor's own Click.
  /// </summary>
  public class ButtonEdit : TextEdit
  {
    private readonly List<Button> m_sideButtons = new List<Button>();

    public ButtonEdit()
    {
      Properties.Buttons.Changed += ( s, e ) => RebuildButtons();
    }

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemButtonEdit();
    }

    public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

    public event ButtonPressedEventHandler ButtonClick;

    internal override bool TextEditorDisabled
    {
      get { return Properties.TextEditStyle == TextEditStyles.DisableTextEditor; }
    }

    internal override void ApplyProperties()
    {
      base.ApplyProperties();
      foreach( var button in m_sideButtons )
        BorderStyleMap.ApplyToButton( button, Properties.ButtonsStyle );
    }

    private void RebuildButtons()
    {
      foreach( var button in m_sideButtons )
      {
        Controls.Remove( button );
        button.Dispose();
      }
      m_sideButtons.Clear();
      foreach( var editorButton in Properties.Buttons )
      {
        var captured = editorButton;
        var button = new Button
                       {
                         Width = editorButton.Width > 0 ? editorButton.Width : 18,
                         Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                         Text = ButtonText( editorButton ),
                         Image = editorButton.Image,
                         TabStop = false,
                         Cursor = Cursors.Default
                       };
        BorderStyleMap.ApplyToButton( button, Properties.ButtonsStyle );
        if( !string.IsNullOrEmpty( editorButton.ToolTip ) || null != editorButton.SuperTip )
          SharedToolTip.Set( button, editorButton.ToolTip, editorButton.SuperTip );
        button.Click += ( s, e ) => OnEditorButtonClick( captured );
        editorButton.Control = button;
        editorButton.ApplyToControl();
        m_sideButtons.Add( button );
        Controls.Add( button );
      }
    }

    internal virtual string ButtonText( EditorButton button )
    {
      if( !string.IsNullOrEmpty( button.Caption ) )
        return button.Caption;
      if( button.Kind == ButtonPredefines.Combo )
        return "\u25BE";
      return null == button.Image ? "..." : string.Empty;
    }

    internal virtual void OnEditorButtonClick( EditorButton button )
    {
      if( null != ButtonClick )
        ButtonClick( this, new ButtonPressedEventArgs( button ) );
      OnClick( EventArgs.Empty );
    }
  }

  /// <summary>
  /// Numeric editor: Value is the number in Text, kept within MinValue..MaxValue (when either is
  /// set) and whole unless IsFloatValue. The default side button spins the value up (upper half)
  /// or down (lower half).
  /// </summary>
  public class SpinEdit : ButtonEdit
  {
    private int m_lastSpinY;

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemSpinEdit { IsFloatValue = true };
    }

    public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

    public object MenuManager { get; set; }

    public decimal Value
    {
      get
      {
        decimal value;
        return TryGetValue( out value ) ? value : 0m;
      }
      set { Text = Format( Limit( value ) ); }
    }

    public override object EditValue
    {
      get
      {
        decimal value;
        return TryGetValue( out value ) ? (object)value : null;
      }
      set
      {
        if( null == value )
          Text = string.Empty;
        else
          Value = Convert.ToDecimal( value, CultureInfo.CurrentCulture );
      }
    }

    private bool TryGetValue( out decimal value )
    {
      return decimal.TryParse( Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value );
    }

    private decimal Limit( decimal value )
    {
      var properties = Properties;
      if( !properties.IsFloatValue )
        value = Math.Round( value );
      if( 0m != properties.MinValue || 0m != properties.MaxValue )
        value = Math.Max( properties.MinValue, Math.Min( properties.MaxValue, value ) );
      return value;
    }

    private string Format( decimal value )
    {
      string format = Properties.DisplayFormat.FormatString ?? Properties.Mask.EditMask;
      return null != format ? value.ToString( format, CultureInfo.CurrentCulture ) : value.ToString( CultureInfo.CurrentCulture );
    }

    internal override string ButtonText( EditorButton button )
    {
      return button.Kind == ButtonPredefines.Default ? "\u2195" : base.ButtonText( button );
    }

    internal override void OnEditorButtonClick( EditorButton button )
    {
      // Each click steps by exactly 1 here; DevExpress steps by Properties.Increment, which is 1
      // unless changed.
      if( button.Kind == ButtonPredefines.Default && !ReadOnly )
        Value = Value + ( m_lastSpinY < button.Control.Height / 2 ? 1 : -1 );
      base.OnEditorButtonClick( button );
    }

    protected override void OnControlAdded( ControlEventArgs e )
    {
      base.OnControlAdded( e );
      e.Control.MouseDown += ( s, args ) => m_lastSpinY = args.Y;
    }

    protected override void OnKeyPress( KeyPressEventArgs e )
    {
      base.OnKeyPress( e );
      if( !Properties.IsFloatValue && !char.IsControl( e.KeyChar ) && !char.IsDigit( e.KeyChar ) && e.KeyChar != '-' )
        e.Handled = true;
    }

    protected override void OnValidated( EventArgs e )
    {
      decimal value;
      if( TryGetValue( out value ) )
        Value = value;
      base.OnValidated( e );
    }
  }

  /// <summary>Drop-down list of Properties.Items; choosing one sets SelectedItem and Text.</summary>
  public class ComboBoxEdit : ButtonEdit
  {
    private readonly ContextMenuStrip m_list = new ContextMenuStrip();
    private object m_selectedItem;

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemComboBox();
    }

    public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

    public event EventHandler SelectedValueChanged;

    public object SelectedItem
    {
      get { return m_selectedItem; }
      set
      {
        if( Equals( m_selectedItem, value ) )
          return;
        m_selectedItem = value;
        Text = null == value ? string.Empty : value.ToString();
        if( null != SelectedValueChanged )
          SelectedValueChanged( this, EventArgs.Empty );
      }
    }

    public override object EditValue
    {
      get { return m_selectedItem ?? base.EditValue; }
      set { SelectedItem = value; }
    }

    /// <summary>
    /// The list opens only from a side button, or from a mouse press while text editing is
    /// disabled; DevExpress popup editors also open from the keyboard with F4 or Alt+Down.
    /// </summary>
    private void ShowList()
    {
      m_list.Items.Clear();
      foreach( object item in Properties.Items )
      {
        object captured = item;
        m_list.Items.Add( item.ToString(), null, ( s, e ) => SelectedItem = captured );
      }
      m_list.Show( this, new Point( 0, Height ) );
    }

    internal override void OnEditorButtonClick( EditorButton button )
    {
      if( button.Kind != ButtonPredefines.Glyph && Enabled && !Properties.ReadOnly )
        ShowList();
      base.OnEditorButtonClick( button );
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
      base.OnMouseDown( e );
      if( TextEditorDisabled && !Properties.ReadOnly )
        ShowList();
    }
  }

  /// <summary>
  /// Drop-down of check boxes, one per Properties.Items entry. Closing it copies the check states
  /// back to the items and sets Text to the checked values joined by ", ".
  /// </summary>
  public class CheckedComboBoxEdit : ButtonEdit
  {
    private readonly ToolStripDropDown m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
    private readonly CheckedListBox m_list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None };

    public CheckedComboBoxEdit()
    {
      m_dropDown.Items.Add( new ToolStripControlHost( m_list ) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false } );
      m_dropDown.Closed += ( s, e ) => TakeChecks();
    }

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemCheckedComboBoxEdit();
    }

    public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

    private void ShowList()
    {
      var items = Properties.Items;
      m_list.Items.Clear();
      foreach( var item in items )
        m_list.Items.Add( item, item.CheckState == CheckState.Checked );
      int rows = Math.Max( 1, Math.Min( items.Count, Properties.DropDownRows > 0 ? Properties.DropDownRows : 7 ) );
      m_list.Size = new Size( Width, rows * m_list.ItemHeight + 4 );
      m_dropDown.Items[0].Size = m_list.Size;
      m_dropDown.Show( this, new Point( 0, Height ) );
    }

    private void TakeChecks()
    {
      var items = Properties.Items;
      var checkedValues = new List<string>();
      for( int i = 0; i < m_list.Items.Count && i < items.Count; i++ )
      {
        items[i].CheckState = m_list.GetItemCheckState( i );
        if( items[i].CheckState == CheckState.Checked )
          checkedValues.Add( items[i].ToString() );
      }
      Text = string.Join( ", ", checkedValues.ToArray() );
    }

    internal override void OnEditorButtonClick( EditorButton button )
    {
      if( Enabled && !Properties.ReadOnly )
        ShowList();
      base.OnEditorButtonClick( button );
    }
  }

  /// <summary>Colour picker: the side button (or a click) opens the ColorDialog; a new colour raises ColorChanged.</summary>
  public class ColorEdit : ButtonEdit
  {
    private Color m_color = Color.Empty;

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemColorEdit();
    }

    public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

    public event EventHandler ColorChanged;

    public Color Color { get { return m_color; } }

    public override object EditValue
    {
      get { return m_color; }
      set
      {
        var color = value is Color ? (Color)value : Color.Empty;
        if( color == m_color )
          return;
        // Text is left unchanged and no swatch is drawn, so the chosen colour shows nowhere in the
        // box here, while DevExpress's ColorEdit displays the colour in the editor.
        m_color = color;
        if( null != ColorChanged )
          ColorChanged( this, EventArgs.Empty );
        OnEditValueChanged();
      }
    }

    private void PickColor()
    {
      if( Properties.ReadOnly )
        return;
      // This opens the standard ColorDialog; DevExpress's ColorEdit opens its own drop-down of
      // colour tabs, where ShowSystemColors, ignored here, decides whether the System tab appears.
      using( var dialog = new ColorDialog { Color = m_color, FullOpen = true } )
      {
        if( dialog.ShowDialog( FindForm() ) == DialogResult.OK )
          EditValue = dialog.Color;
      }
    }

    internal override void OnEditorButtonClick( EditorButton button )
    {
      PickColor();
      base.OnEditorButtonClick( button );
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
      base.OnMouseDown( e );
      if( TextEditorDisabled )
        PickColor();
    }
  }

  /// <summary>Multi-line, word-wrapping text editor.</summary>
  public class MemoEdit : TextEdit
  {
    public MemoEdit()
    {
      Multiline = true;
      WordWrap = true;
      AcceptsReturn = true;
      ScrollBars = Properties.ScrollBars;
    }

    internal override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemMemoEdit();
    }

    public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

    internal override void ApplyProperties()
    {
      base.ApplyProperties();
      ScrollBars = Properties.ScrollBars;
    }

    public object GetViewInfo()
    {
      return new MemoEditViewInfo( this );
    }
  }
}

namespace DevExpress.XtraEditors.ViewInfo
{
  public interface IHeightAdaptable
  {
    int CalcHeight( GraphicsCache cache, int width );
  }

  /// <summary>Layout of a MemoEdit: its text area, border and the height its wrapped text needs.</summary>
  public class MemoEditViewInfo : IHeightAdaptable
  {
    private readonly MemoEdit m_edit;

    internal MemoEditViewInfo( MemoEdit edit )
    {
      m_edit = edit;
    }

    public Rectangle MaskBoxRect { get { return m_edit.ClientRectangle; } }
    public Rectangle ClientRect { get { return m_edit.ClientRectangle; } }

    public BorderPainter BorderPainter
    {
      get
      {
        var style = BorderStyleMap.ToWinForms( m_edit.Properties.BorderStyle );
        return new BorderPainter( style == BorderStyle.None ? 0 : style == BorderStyle.FixedSingle ? 1 : 2 );
      }
    }

    public int CalcHeight( GraphicsCache cache, int width )
    {
      return TextRenderer.MeasureText( cache.Graphics, m_edit.Text, m_edit.Font, new Size( Math.Max( 1, width ), int.MaxValue ),
                                       TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl ).Height;
    }
  }
}
