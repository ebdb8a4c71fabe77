using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.WinControls.DevExpressExtensions;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// Shows shareable domain objects in a ribbon gallery: one item per object URI, tagged with the
  /// object and showing its caption and thumbnail. The items are built again whenever one is
  /// added or removed or changes its caption or thumbnail. A click raises ItemClicked, moving onto
  /// an item raises ItemHovered, and a right click remembers the item and shows the context menu.
  /// </summary>
  public class DomainObjectGallery : IDomainObjectGallery
  {
    private readonly RibbonControl m_ribbon;
    private readonly GallerySpec m_gallerySpec;
    private readonly List<Entry> m_entries = new List<Entry>();
    private PopupMenu m_contextMenu;
    private IShareableObject m_rightClickedObject;
    private GalleryItem m_hoveredItem;

    public event EventHandler<ObjectEventArgs<GalleryItemInfo>> ItemClicked;
    public event EventHandler<ObjectEventArgs<GalleryItemInfo>> ItemHovered;

    public DomainObjectGallery( RibbonControl ribbon, RibbonGalleryBarItem galleryBarItem, CyvoBexObjectTypeEnum itemType )
    {
      m_ribbon = ribbon;
      m_gallerySpec = new GallerySpec( ribbon, galleryBarItem.Gallery, itemType.ToString() );

      // The gallery is filled here rather than through GalleryUtility.LoadGalleryResources, which
      // is what would otherwise enable it.
      galleryBarItem.Enabled = true;
      galleryBarItem.GalleryItemClick += ( sender, e ) => ItemClicked.FireEventWithObject( this, ToInfo( e.Item ) );
      ribbon.MouseMove += Ribbon_MouseMove;
      ribbon.MouseUp += Ribbon_MouseUp;
    }

    public GallerySpec GallerySpec
    {
      get { return m_gallerySpec; }
    }

    public void SetContextMenuItems( BarItem[] items )
    {
      var menu = new PopupMenu( null );
      menu.LinksPersistInfo.AddRange( items.Select( item => new LinkPersistInfo( item ) ).ToArray() );
      m_contextMenu = menu;
    }

    public T ExtractFromRightClickedGalleryItem<T>() where T : class, IDomainObject
    {
      return null == m_rightClickedObject ? null : m_rightClickedObject.ExtractResolvedObject<T>();
    }

    public bool Add( IShareableObject item )
    {
      if( null != Find( item.DomainObjectRef ) ) return false;

      var entry = new Entry( item );
      entry.Image = ScaleThumbnail( item );
      entry.OnThumbnailChanged = ( sender, e ) => m_ribbon.InvokeIfRequired( c =>
        {
          entry.Image = ScaleThumbnail( item );
          Rebuild();
        } );
      entry.OnCaptionChanged = ( sender, e ) => m_ribbon.InvokeIfRequired( c => Rebuild() );
      item.ThumbnailChanged += entry.OnThumbnailChanged;
      item.CaptionChanged += entry.OnCaptionChanged;

      m_entries.Add( entry );
      Rebuild();
      return true;
    }

    public void Remove( DomainObjectRef objectRef )
    {
      var entry = Find( objectRef );
      if( null == entry ) return;

      entry.Object.ThumbnailChanged -= entry.OnThumbnailChanged;
      entry.Object.CaptionChanged -= entry.OnCaptionChanged;
      m_entries.Remove( entry );
      if( m_rightClickedObject == entry.Object )
      {
        m_rightClickedObject = null;
      }
      Rebuild();
    }

    public GalleryItemInfo FindGalleryItemByRef( DomainObjectRef objectRef )
    {
      var entry = Find( objectRef );
      return null == entry ? null : new GalleryItemInfo( entry.Object );
    }

    /// <summary>
    /// Matched by URI: a reference also carries the object's name, which may change.
    /// </summary>
    private Entry Find( DomainObjectRef objectRef )
    {
      return m_entries.FirstOrDefault( entry => entry.Object.DomainObjectRef.URI == objectRef.URI );
    }

    private void Rebuild()
    {
      var gallery = m_gallerySpec.Gallery;
      gallery.BeginUpdate();
      gallery.Groups.Clear();
      var items = GalleryUtility.GetGroup( gallery.Groups, null ).Items;
      foreach( var entry in m_entries )
      {
        var obj = entry.Object;
        items.Add( new GalleryItem( entry.Image, obj.LargeThumbnailImage, obj.Caption, null, -1, -1, obj, obj.Caption ) );
      }
      gallery.EndUpdate();
    }

    private void Ribbon_MouseMove( object sender, MouseEventArgs e )
    {
      var item = HitItem( e );
      if( item == m_hoveredItem ) return;

      m_hoveredItem = item;
      if( null != item )
      {
        ItemHovered.FireEventWithObject( this, ToInfo( item ) );
      }
    }

    private void Ribbon_MouseUp( object sender, MouseEventArgs e )
    {
      if( e.Button != MouseButtons.Right ) return;

      var item = HitItem( e );
      if( null == item ) return;

      m_rightClickedObject = (IShareableObject)item.Tag;
      if( null != m_contextMenu )
      {
        m_contextMenu.ShowPopup( Control.MousePosition );
      }
    }

    /// <summary>
    /// The item of this gallery under the mouse, or null.
    /// </summary>
    private GalleryItem HitItem( MouseEventArgs e )
    {
      var hitInfo = m_ribbon.CalcHitInfo( new Point( e.X, e.Y ) );
      return hitInfo.Gallery == m_gallerySpec.Gallery ? hitInfo.GalleryItem : null;
    }

    /// <summary>
    /// The thumbnail at the gallery's item size, or null while the object has none.
    /// </summary>
    private Image ScaleThumbnail( IShareableObject item )
    {
      var thumbnail = item.SmallThumbnailImage;
      return null == thumbnail ? null : new Bitmap( thumbnail, m_gallerySpec.Gallery.ImageSize );
    }

    private static GalleryItemInfo ToInfo( GalleryItem galleryItem )
    {
      return new GalleryItemInfo( (IShareableObject)galleryItem.Tag );
    }

    private class Entry
    {
      public readonly IShareableObject Object;
      public Image Image;
      public EventHandler OnThumbnailChanged;
      public EventHandler OnCaptionChanged;

      public Entry( IShareableObject obj )
      {
        Object = obj;
      }
    }
  }
}
