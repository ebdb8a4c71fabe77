// Stand-in for the DevExpress.XtraNavBar types, written from the callers in this project: a
// vertical accordion panel. Each group is a header button followed by its body (the group's
// control container, or one entry per item link); clicking a header expands or collapses it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
  public enum NavBarGroupStyle { Default, ControlContainer }
  public enum NavBarImage { Default, Small }

  public class NavPaneOptions
  {
    public int ExpandedWidth { get; set; }
  }

  public class NavBarGroupControlContainer : Panel { }

  public class NavBarItem : Component
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();

    public NavBarItem()
    {
      Visible = true;
    }

    public string Caption { get; set; }
    public string Name { get; set; }
    public Image SmallImage { get; set; }
    public Image LargeImage { get; set; }
    public object Tag { get; set; }
    /// <summary>
    /// Visible is read only when a group's link list is first built, so changing it later has no
    /// effect here, unlike DevExpress, where hiding an item hides its links.
    /// </summary>
    public bool Visible { get; set; }
    public AppearanceObject Appearance { get { return m_appearance; } }
  }

  public class NavBarItemLink
  {
    public NavBarItemLink( NavBarItem item )
    {
      Item = item;
    }

    internal NavBarItem Item { get; private set; }
  }

  public class NavLinkCollection
  {
    private readonly List<NavBarItemLink> m_links = new List<NavBarItemLink>();

    internal IEnumerable<NavBarItemLink> All { get { return m_links; } }

    public void AddRange( NavBarItemLink[] links )
    {
      m_links.AddRange( links );
    }
  }

  public class NavItemCollection
  {
    private readonly List<NavBarItem> m_items = new List<NavBarItem>();

    public void AddRange( NavBarItem[] items )
    {
      m_items.AddRange( items );
    }
  }

  public class NavBarGroup : Component
  {
    private readonly NavLinkCollection m_itemLinks = new NavLinkCollection();
    private bool m_expanded;

    public string Caption { get; set; }
    public string Name { get; set; }
    public string Hint { get; set; }
    public NavBarGroupControlContainer ControlContainer { get; set; }
    /// <summary>
    /// Ignored in this stub: the header always shows SmallImage, whereas DevExpress picks the small
    /// or large caption image from this setting.
    /// </summary>
    public NavBarImage GroupCaptionUseImage { get; set; }
    public int GroupClientHeight { get; set; }
    public NavBarGroupStyle GroupStyle { get; set; }
    public Image SmallImage { get; set; }
    public Image LargeImage { get; set; }
    public NavLinkCollection ItemLinks { get { return m_itemLinks; } }
    internal NavBarControl Owner { get; set; }

    public bool Expanded
    {
      get { return m_expanded; }
      set
      {
        m_expanded = value;
        if( null != Owner )
          Owner.PerformLayout();
      }
    }
  }

  public class NavBarGroupCollection : IEnumerable<NavBarGroup>
  {
    private readonly NavBarControl m_owner;
    private readonly List<NavBarGroup> m_groups = new List<NavBarGroup>();

    internal NavBarGroupCollection( NavBarControl owner )
    {
      m_owner = owner;
    }

    public void AddRange( NavBarGroup[] groups )
    {
      foreach( var group in groups )
      {
        group.Owner = m_owner;
        m_groups.Add( group );
      }
      m_owner.Build();
    }

    public IEnumerator<NavBarGroup> GetEnumerator() { return m_groups.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  /// <summary>Accordion of groups; the designer's control containers are placed under their group headers.</summary>
  public class NavBarControl : Panel, ISupportInitialize
  {
    private const int HeaderHeight = 26;
    private readonly NavBarGroupCollection m_groups;
    private readonly NavItemCollection m_items = new NavItemCollection();
    private readonly NavPaneOptions m_optionsNavPane = new NavPaneOptions();
    private readonly Dictionary<NavBarGroup, Button> m_headers = new Dictionary<NavBarGroup, Button>();
    private readonly Dictionary<NavBarGroup, Control> m_bodies = new Dictionary<NavBarGroup, Control>();
    private NavBarGroup m_activeGroup;
    private bool m_initializing;

    public NavBarControl()
    {
      m_groups = new NavBarGroupCollection( this );
      AutoScroll = true;
    }

    public NavBarGroupCollection Groups { get { return m_groups; } }
    public NavItemCollection Items { get { return m_items; } }
    public NavPaneOptions OptionsNavPane { get { return m_optionsNavPane; } }
    /// <summary>
    /// ContentButtonHint, StoreDefaultPaintStyleName and OptionsNavPane are only stored; nothing in
    /// this stub reads them, while DevExpress uses them for the hint, the saved paint style and the
    /// pane width.
    /// </summary>
    public string ContentButtonHint { get; set; }
    public bool StoreDefaultPaintStyleName { get; set; }

    public NavBarGroup ActiveGroup
    {
      get { return m_activeGroup; }
      set
      {
        m_activeGroup = value;
        if( null != value )
          value.Expanded = true;
      }
    }

    /// <summary>Creates the header and body of every group not shown yet.</summary>
    internal void Build()
    {
      if( m_initializing )
        return;
      foreach( var group in m_groups )
      {
        // A group already built keeps its first header and body, so later changes to its caption,
        // hint, images or links are not shown, while DevExpress repaints them.
        if( m_headers.ContainsKey( group ) )
          continue;
        var captured = group;
        var header = new Button
                       {
                         Text = group.Caption,
                         Image = group.SmallImage,
                         ImageAlign = ContentAlignment.MiddleLeft,
                         TextImageRelation = TextImageRelation.ImageBeforeText,
                         TextAlign = ContentAlignment.MiddleLeft,
                         FlatStyle = FlatStyle.Flat
                       };
        SharedToolTip.Set( header, group.Hint, null );
        header.Click += ( s, e ) => captured.Expanded = !captured.Expanded;
        m_headers[group] = header;
        Controls.Add( header );
        Control body = group.GroupStyle == NavBarGroupStyle.ControlContainer && null != group.ControlContainer
                         ? group.ControlContainer : CreateLinkList( group );
        m_bodies[group] = body;
        if( !Controls.Contains( body ) )
          Controls.Add( body );
      }
      PerformLayout();
    }

    private static Control CreateLinkList( NavBarGroup group )
    {
      var list = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
      foreach( var link in group.ItemLinks.All )
      {
        if( !link.Item.Visible )
          continue;
        // Links are plain labels that raise no link events, unlike DevExpress item links, which
        // report clicks through the item's LinkClicked event.
        list.Controls.Add( new Label
                             {
                               Text = link.Item.Caption,
                               Image = link.Item.SmallImage,
                               ImageAlign = ContentAlignment.MiddleLeft,
                               TextAlign = ContentAlignment.MiddleRight,
                               AutoSize = false,
                               Size = new Size( 180, 22 )
                             } );
      }
      return list;
    }

    protected override void OnLayout( LayoutEventArgs levent )
    {
      base.OnLayout( levent );
      int y = AutoScrollPosition.Y;
      int width = ClientSize.Width;
      foreach( var group in m_groups )
      {
        Button header;
        Control body;
        if( !m_headers.TryGetValue( group, out header ) || !m_bodies.TryGetValue( group, out body ) )
          continue;
        header.Bounds = new Rectangle( 0, y, width, HeaderHeight );
        y += HeaderHeight;
        body.Visible = group.Expanded;
        if( group.Expanded )
        {
          int height = group.GroupClientHeight > 0 ? group.GroupClientHeight : body.PreferredSize.Height;
          body.Bounds = new Rectangle( 0, y, width, height );
          y += height;
        }
      }
    }

    public void BeginInit()
    {
      m_initializing = true;
    }

    public void EndInit()
    {
      m_initializing = false;
      Build();
    }
  }
}
