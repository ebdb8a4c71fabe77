// Stand-in for the DevExpress ribbon and gallery types (DevExpress.XtraBars.Ribbon,
// DevExpress.XtraBars.Ribbon.Gallery, RibbonGalleryBarItem), written from the callers in this
// project. The ribbon is a tab control: one tab per page, one captioned box per group, one link
// control per item; a gallery item is a picture box that raises the gallery's item click. Mouse
// events of the link controls are passed on to the ribbon, as callers listen on the ribbon.
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
  /// <summary>Ribbon item showing an image gallery.</summary>
  public class RibbonGalleryBarItem : BarItem
  {
    private readonly BaseGallery m_gallery = new BaseGallery();

    public RibbonGalleryBarItem()
    {
      m_gallery.ItemClick += ( s, e ) =>
        {
          if( null != GalleryItemClick )
            GalleryItemClick( this, e );
        };
      m_gallery.GalleryItemLeave += ( s, e ) =>
        {
          if( null != GalleryItemLeave )
            GalleryItemLeave( this, e );
        };
    }

    public BaseGallery Gallery { get { return m_gallery; } }

    public event GalleryItemClickEventHandler GalleryItemClick;
    public event GalleryItemClickEventHandler GalleryItemLeave;

    internal override BarItemLink CreateRibbonLink( RibbonControl ribbon )
    {
      return AddLink( new GalleryStrip( ribbon, m_gallery ), null );
    }
  }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
  /// <summary>Empty: the namespace is imported by the gallery helpers but none of its types are used.</summary>
  public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Ribbon
{
  public enum CheckDrawMode { Never }
  public enum GallerySizeMode { Both }

  public delegate void GalleryItemClickEventHandler( object sender, GalleryItemClickEventArgs e );
  public delegate void InplaceGalleryEventHandler( object sender, InplaceGalleryEventArgs e );

  public class GalleryItemClickEventArgs : EventArgs
  {
    public GalleryItemClickEventArgs( GalleryItem item )
    {
      Item = item;
    }

    public GalleryItem Item { get; private set; }
  }

  public class InplaceGalleryEventArgs : EventArgs
  {
    public BaseGallery PopupGallery { get; internal set; }
  }

  public class GalleryItem
  {
    /// <summary>
    /// The description, imageIndex and hoverImageIndex arguments are ignored in this stub, unlike
    /// DevExpress, whose GalleryItem keeps them as its Description, ImageIndex and HoverImageIndex
    /// properties.
    /// </summary>
    public GalleryItem( Image image, Image hoverImage, string caption, string description, int imageIndex, int hoverImageIndex,
                        object tag, string hint )
    {
      Image = image;
      HoverImage = hoverImage;
      Caption = caption;
      Tag = tag;
      Hint = hint;
    }

    public object Tag { get; private set; }
    internal Image Image { get; private set; }
    internal Image HoverImage { get; private set; }
    internal string Caption { get; private set; }
    internal string Hint { get; private set; }
    internal GalleryItemGroup Group { get; set; }
  }

  public class GalleryItemCollection : IEnumerable<GalleryItem>
  {
    private readonly GalleryItemGroup m_group;
    private readonly List<GalleryItem> m_items = new List<GalleryItem>();

    internal GalleryItemCollection( GalleryItemGroup group )
    {
      m_group = group;
    }

    public void Add( GalleryItem item )
    {
      item.Group = m_group;
      m_items.Add( item );
      if( null != m_group.Gallery )
        m_group.Gallery.OnChanged();
    }

    public IEnumerator<GalleryItem> GetEnumerator() { return m_items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public class GalleryItemGroup
  {
    private readonly GalleryItemCollection m_items;

    public GalleryItemGroup()
    {
      m_items = new GalleryItemCollection( this );
    }

    public BaseGallery Gallery { get; internal set; }
    public GalleryItemCollection Items { get { return m_items; } }
    public string Caption { get; set; }
  }

  public class GalleryItemGroupCollection : IEnumerable<GalleryItemGroup>
  {
    private readonly BaseGallery m_gallery;
    private readonly List<GalleryItemGroup> m_groups = new List<GalleryItemGroup>();

    internal GalleryItemGroupCollection( BaseGallery gallery )
    {
      m_gallery = gallery;
    }

    public void Add( GalleryItemGroup group )
    {
      group.Gallery = m_gallery;
      m_groups.Add( group );
      m_gallery.OnChanged();
    }

    public void Clear()
    {
      m_groups.Clear();
      m_gallery.OnChanged();
    }

    public IEnumerator<GalleryItemGroup> GetEnumerator() { return m_groups.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>
  /// Groups of image items plus the sizes they are shown at. Changes redraw the controls showing
  /// the gallery, once per BeginUpdate/EndUpdate bracket.
  /// </summary>
  public class BaseGallery
  {
    private readonly GalleryItemGroupCollection m_groups;
    private int m_updateCount;

    public BaseGallery()
    {
      m_groups = new GalleryItemGroupCollection( this );
      ImageSize = new Size( 32, 32 );
      ColumnCount = 4;
    }

    public event GalleryItemClickEventHandler ItemClick;
    public event GalleryItemClickEventHandler GalleryItemLeave;
    public event InplaceGalleryEventHandler InitDropDownGallery;
    internal event EventHandler Changed;

    public GalleryItemGroupCollection Groups { get { return m_groups; } }
    public Size ImageSize { get; set; }
    public Size HoverImageSize { get; set; }
    public bool AllowHoverImages { get; set; }
    public GallerySizeMode SizeMode { get; set; }
    public bool ShowGroupCaption { get; set; }
    public CheckDrawMode CheckDrawMode { get; set; }
    public int ColumnCount { get; set; }
    public int RowCount { get; set; }

    public void BeginUpdate()
    {
      m_updateCount++;
    }

    public void EndUpdate()
    {
      if( m_updateCount > 0 )
        m_updateCount--;
      OnChanged();
    }

    internal void OnChanged()
    {
      if( 0 == m_updateCount && null != Changed )
        Changed( this, EventArgs.Empty );
    }

    internal void RaiseItemClick( GalleryItem item )
    {
      if( null != ItemClick )
        ItemClick( this, new GalleryItemClickEventArgs( item ) );
    }

    internal void RaiseItemLeave( GalleryItem item )
    {
      if( null != GalleryItemLeave )
        GalleryItemLeave( this, new GalleryItemClickEventArgs( item ) );
    }
  }

  /// <summary>The items of a gallery as picture boxes, ColumnCount wide; rebuilt when the gallery changes.</summary>
  internal class GalleryStrip : FlowLayoutPanel
  {
    private readonly RibbonControl m_ribbon;
    private readonly BaseGallery m_gallery;

    public GalleryStrip( RibbonControl ribbon, BaseGallery gallery )
    {
      m_ribbon = ribbon;
      m_gallery = gallery;
      AutoScroll = true;
      Size = new Size( Math.Max( 1, gallery.ColumnCount ) * ( gallery.ImageSize.Width + 6 ) + SystemInformation.VerticalScrollBarWidth, 80 );
      EventHandler changed = ( s, e ) => UiThread.Run( this, Rebuild );
      gallery.Changed += changed;
      Disposed += ( s, e ) => gallery.Changed -= changed;
      Rebuild();
    }

    private void Rebuild()
    {
      var old = new Control[Controls.Count];
      Controls.CopyTo( old, 0 );
      Controls.Clear();
      foreach( var control in old )
        control.Dispose();
      foreach( var group in m_gallery.Groups )
      {
        if( m_gallery.ShowGroupCaption && !string.IsNullOrEmpty( group.Caption ) )
        {
          var caption = new Label { Text = group.Caption, AutoSize = true };
          Controls.Add( caption );
          SetFlowBreak( caption, true );
        }
        foreach( var item in group.Items )
        {
          var captured = item;
          var picture = new PictureBox
                          {
                            Image = item.Image,
                            SizeMode = PictureBoxSizeMode.Zoom,
                            Size = m_gallery.ImageSize,
                            Margin = new Padding( 3 ),
                            Tag = item
                          };
          SharedToolTip.Set( picture, item.Hint ?? item.Caption, null );
          picture.Click += ( s, e ) => m_gallery.RaiseItemClick( captured );
          picture.MouseLeave += ( s, e ) => m_gallery.RaiseItemLeave( captured );
          m_ribbon.ForwardMouseEvents( picture );
          Controls.Add( picture );
        }
      }
    }
  }

  public class RibbonHitInfo
  {
    internal RibbonHitInfo( GalleryItem item )
    {
      GalleryItem = item;
      Gallery = null != item && null != item.Group ? item.Group.Gallery : null;
    }

    public GalleryItem GalleryItem { get; private set; }
    public BaseGallery Gallery { get; private set; }
  }

  public class RibbonBarItems
  {
    private readonly List<BarItem> m_items = new List<BarItem>();

    /// <summary>
    /// The items are only kept in a private list that nothing reads, whereas the DevExpress Items
    /// collection of a ribbon can be read back and enumerated.
    /// </summary>
    public void AddRange( BarItem[] items )
    {
      m_items.AddRange( items );
    }
  }

  public class RibbonPageGroupItemLinkCollection : IEnumerable<BarItem>
  {
    private readonly List<BarItem> m_items = new List<BarItem>();

    internal event EventHandler Changed;

    public void AddRange( BarItem[] items )
    {
      m_items.AddRange( items );
      if( null != Changed )
        Changed( this, EventArgs.Empty );
    }

    public IEnumerator<BarItem> GetEnumerator() { return m_items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>Captioned group of item links on a ribbon page.</summary>
  public class RibbonPageGroup : System.ComponentModel.Component
  {
    private readonly RibbonPageGroupItemLinkCollection m_itemLinks = new RibbonPageGroupItemLinkCollection();

    public RibbonPageGroup()
    {
      m_itemLinks.Changed += ( s, e ) =>
        {
          if( null != Page )
            Page.OnChanged();
        };
    }

    public string Name { get; set; }
    public string Text { get; set; }
    public bool ShowCaptionButton { get; set; }
    public RibbonPageGroupItemLinkCollection ItemLinks { get { return m_itemLinks; } }
    internal RibbonPage Page { get; set; }
  }

  public class RibbonPageGroupCollection : IEnumerable<RibbonPageGroup>
  {
    private readonly RibbonPage m_page;
    private readonly List<RibbonPageGroup> m_groups = new List<RibbonPageGroup>();

    internal RibbonPageGroupCollection( RibbonPage page )
    {
      m_page = page;
    }

    public void AddRange( RibbonPageGroup[] groups )
    {
      foreach( var group in groups )
      {
        group.Page = m_page;
        m_groups.Add( group );
      }
      m_page.OnChanged();
    }

    public IEnumerator<RibbonPageGroup> GetEnumerator() { return m_groups.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>One tab of the ribbon; pages are ordered by MergeOrder.</summary>
  public class RibbonPage : System.ComponentModel.Component
  {
    private readonly RibbonPageGroupCollection m_groups;

    public RibbonPage( string text )
    {
      Text = text;
      m_groups = new RibbonPageGroupCollection( this );
    }

    public int MergeOrder { get; set; }
    public RibbonPageGroupCollection Groups { get { return m_groups; } }
    /// <summary>
    /// Text is read-only outside this stub and is set only through the constructor, unlike
    /// DevExpress, where a page's Text is a public settable property.
    /// </summary>
    internal string Text { get; private set; }
    internal RibbonControl Ribbon { get; set; }
    internal TabPage Tab { get; set; }

    internal void OnChanged()
    {
      if( null != Ribbon )
        Ribbon.ShowPage( this );
    }
  }

  public class RibbonPageCollection
  {
    private readonly RibbonControl m_ribbon;
    private readonly List<RibbonPage> m_pages = new List<RibbonPage>();

    internal RibbonPageCollection( RibbonControl ribbon )
    {
      m_ribbon = ribbon;
    }

    internal IList<RibbonPage> All { get { return m_pages; } }

    public void Add( RibbonPage page )
    {
      page.Ribbon = m_ribbon;
      m_pages.Add( page );
      m_ribbon.ShowPage( page );
    }
  }

  /// <summary>Ribbon bar docked at the top of its form: a tab control of pages, groups and item links.</summary>
  public class RibbonControl : UserControl
  {
    private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };
    private readonly RibbonPageCollection m_pages;
    private readonly RibbonBarItems m_items = new RibbonBarItems();

    /// <summary>
    /// This stub builds the ribbon from a WinForms TabControl with a fixed height of 130 pixels,
    /// unlike DevExpress, which draws its ribbon itself.
    /// </summary>
    public RibbonControl()
    {
      m_pages = new RibbonPageCollection( this );
      Dock = DockStyle.Top;
      Height = 130;
      Controls.Add( m_tabs );
    }

    public RibbonBarItems Items { get { return m_items; } }
    public RibbonPageCollection Pages { get { return m_pages; } }

    /// <summary>The gallery item (and its gallery) under a point in ribbon coordinates.</summary>
    public RibbonHitInfo CalcHitInfo( Point point )
    {
      Control control = this;
      bool found = true;
      while( found )
      {
        found = false;
        foreach( Control child in control.Controls )
        {
          if( child.Visible && child.Bounds.Contains( point ) )
          {
            point.Offset( -child.Left, -child.Top );
            control = child;
            found = true;
            break;
          }
        }
      }
      return new RibbonHitInfo( control.Tag as GalleryItem );
    }

    /// <summary>Raises the ribbon's own mouse events for presses and moves over a link control.</summary>
    internal void ForwardMouseEvents( Control control )
    {
      control.MouseDown += ( s, e ) => OnMouseDown( ToRibbon( control, e ) );
      control.MouseMove += ( s, e ) => OnMouseMove( ToRibbon( control, e ) );
      control.MouseUp += ( s, e ) => OnMouseUp( ToRibbon( control, e ) );
    }

    private MouseEventArgs ToRibbon( Control control, MouseEventArgs e )
    {
      var point = e.Location;
      for( var c = control; null != c && c != this; c = c.Parent )
        point.Offset( c.Left, c.Top );
      return new MouseEventArgs( e.Button, e.Clicks, point.X, point.Y, e.Delta );
    }

    internal void ShowPage( RibbonPage page )
    {
      UiThread.Run( this, () => BuildPage( page ) );
    }

    private void BuildPage( RibbonPage page )
    {
      if( null == page.Tab )
      {
        page.Tab = new TabPage( page.Text );
        // Pages stand in merge order; the tabs are laid anew, as inserting one mixes up the tab
        // contents under Mono.
        var tabs = m_pages.All.Where( p => null != p.Tab ).OrderBy( p => p.MergeOrder ).Select( p => p.Tab ).ToArray();
        m_tabs.TabPages.Clear();
        m_tabs.TabPages.AddRange( tabs );
      }
      var old = new Control[page.Tab.Controls.Count];
      page.Tab.Controls.CopyTo( old, 0 );
      page.Tab.Controls.Clear();
      foreach( var control in old )
        control.Dispose();

      var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
      foreach( var group in page.Groups )
      {
        // Not docked: an auto-sized group box grows to the links placed in it, so all show.
        var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        var links = new FlowLayoutPanel { Location = box.DisplayRectangle.Location, AutoSize = true, WrapContents = false };
        foreach( var item in group.ItemLinks )
          links.Controls.Add( item.CreateRibbonLink( this ).Control );
        box.Controls.Add( links );
        row.Controls.Add( box );
      }
      page.Tab.Controls.Add( row );
    }
  }

  public class RibbonForm : XtraForm { }
}
