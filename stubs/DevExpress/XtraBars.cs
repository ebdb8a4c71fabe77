// Stand-in for the DevExpress.XtraBars types (bar manager, bar items and their links, popup menu,
// popup container) and DevExpress.XtraBars.Docking(.Helpers), written from the callers in this
// project. A bar item is a command; every place it is shown (ribbon button, menu entry) is a
// BarItemLink wrapping a WinForms control or ToolStripItem. Item changes reach the links on the UI
// thread, as workers may change items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
  public enum BarButtonStyle { Default, DropDown }
  public enum BarItemLinkAlignment { Default, Left }
  public enum BarItemPaintStyle { Standard, CaptionInMenu }

  public delegate void ItemClickEventHandler( object sender, ItemClickEventArgs e );

  public class ItemClickEventArgs : EventArgs { }

  /// <summary>One appearance of a bar item: a control (ribbon) or a ToolStripItem (menu).</summary>
  public class BarItemLink
  {
    private readonly Control m_control;
    private readonly ToolStripItem m_menuItem;

    internal BarItemLink( BarItem item, Control control, ToolStripItem menuItem )
    {
      Item = item;
      m_control = control;
      m_menuItem = menuItem;
    }

    internal BarItem Item { get; private set; }
    internal Control Control { get { return m_control; } }

    public void Invalidate()
    {
      if( null != m_control )
        m_control.Invalidate();
      if( null != m_menuItem )
        m_menuItem.Invalidate();
    }

    /// <summary>Copies the item's caption, glyph, enabled state, hint and Down state onto the link.</summary>
    internal void Update()
    {
      Control owner = m_control ?? ( null != m_menuItem ? m_menuItem.Owner : null );
      UiThread.Run( owner, () =>
        {
          var down = Item as BarBaseButtonItem;
          if( null != m_control )
          {
            m_control.Enabled = Item.Enabled;
            SharedToolTip.Set( m_control, Item.Hint, Item.SuperTip );
            if( !( Item is RibbonGalleryBarItem ) )
            {
              m_control.Text = Item.Caption;
              var button = m_control as ButtonBase;
              if( null != button )
                button.Image = Item.LargeGlyph ?? Item.Glyph;
              var check = m_control as CheckBox;
              if( null != check && null != down )
                check.Checked = down.Down;
            }
          }
          if( null != m_menuItem )
          {
            m_menuItem.Text = Item.Caption;
            m_menuItem.Image = Item.Glyph;
            m_menuItem.Enabled = Item.Enabled;
            m_menuItem.ToolTipText = null != Item.SuperTip ? Item.SuperTip.ToText() : Item.Hint;
            var menuItem = m_menuItem as ToolStripMenuItem;
            if( null != menuItem && null != down )
              menuItem.Checked = down.Down;
          }
        } );
    }
  }

  /// <summary>
  /// A command shown in ribbon groups and popup menus. A click on a link runs OnPress (when
  /// CanPress) and then OnClick, whose base raises ItemClick.
  /// </summary>
  public class BarItem : Component
  {
    private readonly List<BarItemLink> m_links = new List<BarItemLink>();
    private string m_caption, m_hint;
    private Image m_glyph, m_largeGlyph;
    private bool m_enabled = true;
    private SuperToolTip m_superTip;

    public BarItem()
    {
      ImageIndex = -1;
    }

    public event ItemClickEventHandler ItemClick;

    public string Name { get; set; }
    public int Id { get; set; }
    public object Tag { get; set; }
    public BarManager Manager { get; internal set; }
    public BarItemLinkAlignment Alignment { get; set; }
    public BarItemPaintStyle PaintStyle { get; set; }
    public int ImageIndex { get; set; }

    /// <summary>ImageCollection or ImageList that ImageIndex points into.</summary>
    public object Images { get; set; }

    public string Caption { get { return m_caption; } set { m_caption = value; UpdateLinks(); } }
    public string Hint { get { return m_hint; } set { m_hint = value; UpdateLinks(); } }
    public Image Glyph { get { return m_glyph; } set { m_glyph = value; UpdateLinks(); } }
    public Image LargeGlyph { get { return m_largeGlyph; } set { m_largeGlyph = value; UpdateLinks(); } }
    public bool Enabled { get { return m_enabled; } set { m_enabled = value; UpdateLinks(); } }
    public SuperToolTip SuperTip { get { return m_superTip; } set { m_superTip = value; UpdateLinks(); } }

    protected virtual bool CanPress { get { return false; } }

    /// <summary>True when Images holds an image at ImageIndex.</summary>
    protected bool IsImageExist
    {
      get
      {
        var collection = Images as ImageCollection;
        var list = Images as ImageList;
        int count = null != collection ? collection.Images.Count : null != list ? list.Images.Count : 0;
        return ImageIndex >= 0 && ImageIndex < count;
      }
    }

    protected virtual void OnPress( BarItemLink link ) { }

    protected virtual void OnClick( BarItemLink link )
    {
      if( null != ItemClick )
        ItemClick( this, new ItemClickEventArgs() );
    }

    internal void PerformClick( BarItemLink link )
    {
      if( !m_enabled )
        return;
      if( CanPress )
        OnPress( link );
      OnClick( link );
    }

    internal void UpdateLinks()
    {
      foreach( var link in m_links.ToArray() )
        link.Update();
    }

    /// <summary>
    /// Creates the link shown in a ribbon group: a button with the large glyph above the caption,
    /// a toggle button for items that can stay down.
    /// </summary>
    internal virtual BarItemLink CreateRibbonLink( RibbonControl ribbon )
    {
      var down = this as BarBaseButtonItem;
      ButtonBase button = null != down && down.CanDown
                            ? (ButtonBase)new CheckBox { Appearance = Appearance.Button, AutoCheck = false }
                            : new Button();
      button.AutoSize = true;
      button.MinimumSize = new Size( 40, 60 );
      button.TextImageRelation = TextImageRelation.ImageAboveText;
      button.FlatStyle = FlatStyle.Flat;
      button.FlatAppearance.BorderSize = 0;
      var link = AddLink( button, null );
      button.Click += ( s, e ) => PerformClick( link );
      return link;
    }

    /// <summary>Creates the entry shown in a popup menu.</summary>
    internal ToolStripItem CreateMenuLink()
    {
      var menuItem = new ToolStripMenuItem();
      var link = AddLink( null, menuItem );
      menuItem.Click += ( s, e ) => PerformClick( link );
      return menuItem;
    }

    internal BarItemLink AddLink( Control control, ToolStripItem menuItem )
    {
      var link = new BarItemLink( this, control, menuItem );
      m_links.Add( link );
      if( null != control )
        control.Disposed += ( s, e ) => m_links.Remove( link );
      if( null != menuItem )
        menuItem.Disposed += ( s, e ) => m_links.Remove( link );
      link.Update();
      return link;
    }
  }

  /// <summary>Button item that can hold a Down (pressed) state when CanDown.</summary>
  public class BarBaseButtonItem : BarItem
  {
    private bool m_down;

    public virtual bool CanDown { get { return false; } }

    public bool Down
    {
      get { return m_down; }
      set
      {
        if( !CanDown )
          return;
        m_down = value;
        UpdateLinks();
      }
    }

    public void Toggle()
    {
      Down = !Down;
    }
  }

  /// <summary>
  /// Command button. With ButtonStyle DropDown and a DropDownControl, the right edge of the link
  /// opens that control in a drop-down.
  /// </summary>
  public class BarButtonItem : BarBaseButtonItem
  {
    private const int ArrowWidth = 14;
    private ToolStripDropDown m_dropDown;

    public BarButtonStyle ButtonStyle { get; set; }
    public Control DropDownControl { get; set; }

    public virtual bool CanPressDropDownButton { get { return false; } }

    internal override BarItemLink CreateRibbonLink( RibbonControl ribbon )
    {
      var link = base.CreateRibbonLink( ribbon );
      if( ButtonStyle == BarButtonStyle.DropDown )
      {
        link.Control.Padding = new Padding( 0, 0, ArrowWidth, 0 );
        link.Control.MouseUp += ( s, e ) =>
          {
            if( e.X >= link.Control.Width - ArrowWidth )
              ShowDropDown( link.Control );
          };
      }
      return link;
    }

    private void ShowDropDown( Control anchor )
    {
      if( null == DropDownControl )
        return;
      if( null == m_dropDown )
      {
        m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
        m_dropDown.Items.Add( new ToolStripControlHost( DropDownControl ) { Margin = Padding.Empty, Padding = Padding.Empty } );
      }
      DropDownControl.Visible = true;
      m_dropDown.Show( anchor, new Point( 0, anchor.Height ) );
    }
  }

  public class BarCheckItem : BarBaseButtonItem
  {
    public override bool CanDown { get { return true; } }

    public bool Checked { get { return Down; } }
  }

  /// <summary>Item holding an editor value.</summary>
  public class BarEditItem : BarItem
  {
    private object m_editValue;

    public event EventHandler EditValueChanged;

    public object EditValue
    {
      get { return m_editValue; }
      set
      {
        if( Equals( m_editValue, value ) )
          return;
        m_editValue = value;
        if( null != EditValueChanged )
          EditValueChanged( this, EventArgs.Empty );
      }
    }
  }

  public class BarItems
  {
    private readonly BarManager m_manager;
    private readonly List<BarItem> m_items = new List<BarItem>();

    internal BarItems( BarManager manager )
    {
      m_manager = manager;
    }

    internal IEnumerable<BarItem> All { get { return m_items; } }

    public void AddRange( BarItem[] items )
    {
      foreach( var item in items )
      {
        item.Manager = m_manager;
        m_items.Add( item );
      }
    }
  }

  /// <summary>Empty docked edge created by BarManager designer code.</summary>
  public class BarDockControl : Control { }

  public class BarDockControls
  {
    private readonly List<BarDockControl> m_controls = new List<BarDockControl>();

    public void Add( BarDockControl control )
    {
      m_controls.Add( control );
    }
  }

  public class BarAndDockingController : Component
  {
    private readonly UserLookAndFeel m_lookAndFeel = new UserLookAndFeel();

    public UserLookAndFeel LookAndFeel { get { return m_lookAndFeel; } }
  }

  /// <summary>Owner of the bar items of a form or control; attaches popup menus to controls.</summary>
  public class BarManager : Component, ISupportInitialize
  {
    private readonly BarDockControls m_dockControls = new BarDockControls();
    private readonly BarItems m_items;
    private readonly BarAndDockingController m_controller = new BarAndDockingController();

    public BarManager( IContainer container )
    {
      m_items = new BarItems( this );
      if( null != container )
        container.Add( this );
    }

    public BarDockControls DockControls { get { return m_dockControls; } }
    public BarItems Items { get { return m_items; } }
    public Control Form { get; set; }
    public int MaxItemId { get; set; }

    public BarAndDockingController GetController()
    {
      return m_controller;
    }

    /// <summary>Right-clicking the control shows the menu.</summary>
    public void SetPopupContextMenu( Control control, PopupMenu menu )
    {
      control.ContextMenuStrip = null == menu ? null : menu.Strip;
    }

    /// <summary>Writes the items (name and enabled state) as XML; there are no toolbars to store.</summary>
    public void SaveLayoutToStream( Stream stream )
    {
      using( var writer = XmlWriter.Create( stream, new XmlWriterSettings { CloseOutput = false } ) )
      {
        writer.WriteStartElement( "BarManagerLayout" );
        foreach( var item in m_items.All )
        {
          writer.WriteStartElement( "Item" );
          writer.WriteAttributeString( "Name", item.Name ?? string.Empty );
          writer.WriteAttributeString( "Enabled", XmlConvert.ToString( item.Enabled ) );
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
    }

    /// <summary>Reads a layout written by SaveLayoutToStream and restores the items' enabled state.</summary>
    public void RestoreLayoutFromStream( Stream stream )
    {
      var document = new XmlDocument();
      document.Load( stream );
      foreach( XmlElement element in document.DocumentElement.SelectNodes( "Item" ) )
      {
        foreach( var item in m_items.All )
        {
          if( item.Name == element.GetAttribute( "Name" ) )
            item.Enabled = XmlConvert.ToBoolean( element.GetAttribute( "Enabled" ) );
        }
      }
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public class LinkPersistInfo
  {
    public LinkPersistInfo( BarItem item )
    {
      Item = item;
    }

    internal BarItem Item { get; private set; }
  }

  public class LinksInfo
  {
    private readonly List<LinkPersistInfo> m_links = new List<LinkPersistInfo>();

    internal IEnumerable<LinkPersistInfo> All { get { return m_links; } }

    public void AddRange( LinkPersistInfo[] links )
    {
      m_links.AddRange( links );
    }
  }

  /// <summary>Context menu of bar items: one menu entry per LinksPersistInfo entry, rebuilt each time it opens.</summary>
  public class PopupMenu : Component, ISupportInitialize
  {
    private readonly LinksInfo m_links = new LinksInfo();
    private readonly ContextMenuStrip m_strip = new ContextMenuStrip();

    public PopupMenu( IContainer container )
    {
      if( null != container )
        container.Add( this );
      m_strip.Opening += ( s, e ) => Fill();
    }

    public LinksInfo LinksPersistInfo { get { return m_links; } }
    public BarManager Manager { get; set; }
    public string Name { get; set; }
    internal ContextMenuStrip Strip { get { return m_strip; } }

    private void Fill()
    {
      var old = new ToolStripItem[m_strip.Items.Count];
      m_strip.Items.CopyTo( old, 0 );
      m_strip.Items.Clear();
      foreach( var item in old )
        item.Dispose();
      foreach( var info in m_links.All )
        m_strip.Items.Add( info.Item.CreateMenuLink() );
    }

    /// <summary>Shows the menu at a screen point.</summary>
    public void ShowPopup( Point point )
    {
      m_strip.Show( point );
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  /// <summary>Panel shown as the drop-down of a BarButtonItem.</summary>
  public class PopupControlContainer : Panel
  {
    private BorderStyles m_borderStyle;

    public new BorderStyles BorderStyle
    {
      get { return m_borderStyle; }
      set
      {
        m_borderStyle = value;
        base.BorderStyle = BorderStyleMap.ToWinForms( value );
      }
    }

    public BarManager Manager { get; set; }

    /// <summary>Closes the drop-down that shows this container.</summary>
    public void HidePopup()
    {
      var dropDown = Parent as ToolStripDropDown;
      if( null != dropDown )
        dropDown.Close();
    }
  }
}

namespace DevExpress.XtraBars.Docking
{
  public enum DockingStyle { Float }

  /// <summary>Creates dock panels and the layout manager through overridable factories.</summary>
  public class DockManager : Component
  {
    protected virtual DockPanel CreateDockPanel( DockingStyle dock, bool createControlContainer )
    {
      return new DockPanel( createControlContainer, dock, this );
    }

    protected virtual DockLayoutManager CreateLayoutManager()
    {
      return new DockLayoutManager( this );
    }
  }

  /// <summary>Panel that is docked or floats; a floating panel is not docked into its parent.</summary>
  public class DockPanel : Panel
  {
    private DockingStyle m_dock;

    public DockPanel() { }

    public DockPanel( bool createControlContainer, DockingStyle dock, DockManager dockManager )
    {
      Dock = dock;
    }

    public new DockingStyle Dock
    {
      get { return m_dock; }
      set
      {
        m_dock = value;
        base.Dock = DockStyle.None;
      }
    }
  }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
  public class DockLayoutManager
  {
    public DockLayoutManager( DockManager dockManager ) { }

    protected virtual CaptionMouseHoverHelper CreateCaptionMouseHoverHelper()
    {
      return new CaptionMouseHoverHelper( this );
    }
  }

  /// <summary>Decides whether a dock panel shows its caption bar.</summary>
  public class CaptionMouseHoverHelper
  {
    public CaptionMouseHoverHelper( DockLayoutManager manager ) { }

    public virtual bool CanShowCaption( DockPanel panel )
    {
      return true;
    }
  }
}
