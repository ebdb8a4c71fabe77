// Stand-in for the DevExpress.XtraEditors.Controls types (border styles, editor side buttons, item
// collections of combo, check-list and radio editors), written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
  /// <summary>
  /// Border styles map onto WinForms borders and flat buttons, editor side buttons push their
  /// Enabled, Visible and back colour onto a child Button, and the editor-button and radio-item
  /// collections raise Changed after items are added.
  /// </summary>
  public enum BorderStyles { Default, Simple, HotFlat, UltraFlat, Style3D, Office2003, NoBorder }
  public enum ButtonPredefines { Default, Combo, Glyph }
  public enum TextEditStyles { Standard, DisableTextEditor }
  public enum PictureSizeMode { Clip, Zoom }

  internal static class BorderStyleMap
  {
    public static BorderStyle ToWinForms( BorderStyles style )
    {
      switch( style )
      {
        case BorderStyles.NoBorder:
          return BorderStyle.None;
        case BorderStyles.Simple:
        case BorderStyles.HotFlat:
        case BorderStyles.UltraFlat:
          return BorderStyle.FixedSingle;
        default:
          return BorderStyle.Fixed3D;
      }
    }

    public static void ApplyToButton( Button button, BorderStyles style )
    {
      button.FlatStyle = style == BorderStyles.Default || style == BorderStyles.Style3D || style == BorderStyles.Office2003
                           ? FlatStyle.Standard : FlatStyle.Flat;
      if( button.FlatStyle == FlatStyle.Flat )
        button.FlatAppearance.BorderSize = style == BorderStyles.NoBorder ? 0 : 1;
    }
  }

  /// <summary>
  /// One side button of a ButtonEdit-family editor. The editor draws it as a child Button; Enabled,
  /// Visible and the appearance's back colour reach that Button when they change.
  /// </summary>
  public class EditorButton
  {
    private readonly AppearanceObject m_appearance;
    private bool m_enabled = true;
    private bool m_visible = true;
    internal Button Control;

    public EditorButton() : this( ButtonPredefines.Default ) { }

    public EditorButton( ButtonPredefines kind )
      : this( kind, string.Empty, -1, true, true, false, ImageLocation.MiddleCenter, null, null, null, string.Empty, null, null, true ) { }

    /// <summary>
    /// The image location, shortcut, tag and image transparency arguments are dropped in this stub,
    /// while the DevExpress EditorButton keeps them on the button.
    /// </summary>
    public EditorButton( ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
                         ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
                         string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency )
    {
      Kind = kind;
      Caption = caption;
      Width = width;
      m_enabled = enabled;
      m_visible = visible;
      IsLeft = isLeft;
      Image = image;
      ToolTip = toolTip;
      SuperTip = superTip;
      m_appearance = appearance ?? new AppearanceObject();
      m_appearance.Changed += ( s, e ) => ApplyToControl();
    }

    internal ButtonPredefines Kind { get; private set; }
    internal string Caption { get; private set; }
    internal int Width { get; private set; }
    internal bool IsLeft { get; private set; }
    internal Image Image { get; private set; }
    internal string ToolTip { get; private set; }
    internal SuperToolTip SuperTip { get; private set; }
    public int Index { get; internal set; }
    public AppearanceObject Appearance { get { return m_appearance; } }

    public bool Enabled
    {
      get { return m_enabled; }
      set { m_enabled = value; ApplyToControl(); }
    }

    internal void ApplyToControl()
    {
      if( null == Control )
        return;
      Control.Enabled = m_enabled;
      Control.Visible = m_visible;
      if( m_appearance.Options.UseBackColor && !m_appearance.BackColor.IsEmpty )
        Control.BackColor = m_appearance.BackColor;
    }
  }

  public class EditorButtonCollection : IEnumerable<EditorButton>
  {
    private readonly List<EditorButton> m_buttons = new List<EditorButton>();

    internal event EventHandler Changed;

    public EditorButton this[ int index ] { get { return m_buttons[index]; } }

    public void AddRange( EditorButton[] buttons )
    {
      foreach( var button in buttons )
      {
        button.Index = m_buttons.Count;
        m_buttons.Add( button );
      }
      if( null != Changed )
        Changed( this, EventArgs.Empty );
    }

    public IEnumerator<EditorButton> GetEnumerator() { return m_buttons.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public class ButtonPressedEventArgs : EventArgs
  {
    public ButtonPressedEventArgs( EditorButton button )
    {
      Button = button;
    }

    public EditorButton Button { get; private set; }
  }

  public delegate void ButtonPressedEventHandler( object sender, ButtonPressedEventArgs e );

  /// <summary>Items of a ComboBoxEdit, shown by ToString.</summary>
  public class ComboBoxItemCollection : IEnumerable
  {
    private readonly List<object> m_items = new List<object>();

    /// <summary>
    /// BeginUpdate and EndUpdate do nothing in this stub and no change notice is raised, while in
    /// DevExpress they hold back the collection's change notifications until EndUpdate.
    /// </summary>
    public void BeginUpdate() { }
    public void EndUpdate() { }
    public void Clear() { m_items.Clear(); }
    public void Add( object item ) { m_items.Add( item ); }
    public void AddRange( object[] items ) { m_items.AddRange( items ); }
    public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
  }

  public class CheckedListBoxItem
  {
    public CheckedListBoxItem( object value )
    {
      Value = value;
    }

    public object Value { get; private set; }
    public CheckState CheckState { get; set; }

    public override string ToString()
    {
      return null == Value ? string.Empty : Value.ToString();
    }
  }

  public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem> { }

  public class RadioGroupItem
  {
    public RadioGroupItem( object value, string description )
    {
      Value = value;
      Description = description;
    }

    public object Value { get; private set; }
    public string Description { get; private set; }
  }

  /// <summary>Items of a RadioGroup; each Add makes the group add a radio button.</summary>
  public class RadioGroupItemCollection
  {
    private readonly List<RadioGroupItem> m_items = new List<RadioGroupItem>();

    internal event EventHandler Changed;

    public int Count { get { return m_items.Count; } }
    public RadioGroupItem this[ int index ] { get { return m_items[index]; } }

    public void Add( RadioGroupItem item )
    {
      m_items.Add( item );
      if( null != Changed )
        Changed( this, EventArgs.Empty );
    }
  }
}
