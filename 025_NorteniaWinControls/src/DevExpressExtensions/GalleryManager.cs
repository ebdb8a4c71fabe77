/*
 * Manages a DevExpress ribbon gallery. It can load the gallery's items from an optional resource
 * store, raise a typed click event carrying each item's tag, and supply drag data for the item
 * last pressed with the mouse. Each manager adds a subscriber to a static list; a mouse-down on
 * the ribbon records the hit gallery item as pressed on every subscriber bound to that gallery.
 * The static drag callback then builds its DataObject from the first subscriber holding a pressed
 * item. Mouse-up, mouse-enter, drag-leave and item-leave clear the pressed item on every
 * subscriber, so drag data exists only while a press is in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class GalleryManager<T> : IGalleryManager where T : class
  {
    private readonly LogHelper m_logger = new LogHelper("Nortenia.WinControls.DevExpressExtension.GalleryManager");
    private readonly IResourceStore m_resourceStore;
    private readonly GallerySpec m_gallerySpec;
    private readonly GallerySubscriber m_gallerySubscriber;

    /// <summary>
    /// Static fields of a generic class exist once per closed type, so managers with the same T
    /// share this list and managers with a different T never see these entries.
    /// </summary>
    private static readonly List<GallerySubscriber> GallerySubscribers = new List<GallerySubscriber>();

    /// <summary>
    /// Raised only for items whose Tag is a T; an item with any other tag is logged as a warning
    /// instead.
    /// </summary>
    public event EventHandler<ObjectEventArgs<T>> ItemClicked;

    public GalleryManager(GallerySpec gallerySpec) : this( gallerySpec, null ) {}

    public GalleryManager( GallerySpec gallerySpec, IResourceStore resourceStore )
    {
      m_gallerySpec = gallerySpec;
      m_resourceStore = resourceStore;

      // The subscriber carries this manager's pressed-item state and drag callback into the shared
      // list, where the static GetDraggableItem can reach it.
      m_gallerySubscriber = new GallerySubscriber( m_gallerySpec.Gallery, m_gallerySpec.ItemType );
      GallerySubscribers.Add(m_gallerySubscriber);

      if( null != gallerySpec.NewItemButton )
      {
        gallerySpec.NewItemButton.ItemClick += newItemButton_ItemClick;
      }

      // Clearing on each of these pointer events ends the press, so a later drag from elsewhere on
      // the ribbon does not reuse an item pressed earlier.
      m_gallerySpec.Ribbon.DragLeave += (c, e) => ClearPressedItem();
      m_gallerySpec.Ribbon.MouseEnter += (c, e) => ClearPressedItem();
      m_gallerySpec.Ribbon.MouseUp += (c, e) => ClearPressedItem();
      m_gallerySpec.Ribbon.MouseDown += Ribbon_MouseDown;
      m_gallerySpec.Gallery.GalleryItemLeave += (c, e) => ClearPressedItem();
      m_gallerySpec.Gallery.ItemClick += Gallery_ItemClick;

      //only load the items if we have a source; otherwise, we are merely a gallery manager to facilitate drag and drop
      //from a different source.  
      if( null != m_resourceStore )
      {
        LoadItems();
      }
    }

    private void Ribbon_MouseDown( object sender, MouseEventArgs e )
    {
      // The hit test uses the event's client coordinates; a press outside any gallery item leaves
      // GalleryItem null and records nothing.
      var hitInfo = m_gallerySpec.Ribbon.CalcHitInfo( new Point( e.X, e.Y ) );

      if( null != hitInfo.GalleryItem )
      {
        var galleryItem = hitInfo.GalleryItem;
        var baseGallery = hitInfo.Gallery;

        // Every subscriber bound to the hit gallery is marked, so two managers built over the same
        // gallery both record the press.
        foreach( var subscriber in GallerySubscribers )
        {
          if( baseGallery == subscriber.Gallery )
          {
            subscriber.FireGalleryItemMouseDown( galleryItem );
          }
        }
      }
    }

    public GalleryItemGroupCollection Groups
    {
      get { return m_gallerySpec.Gallery.Groups; }
    }

    public void SupportDrag( Action<IDataObject, object> augmentDragData )
    {
      // Until this is set, GetDraggableItem returns null whenever this subscriber is the first one
      // holding a pressed item.
      m_gallerySubscriber.AugmentDataObject = augmentDragData;

      DraggableFacet.Add( m_gallerySpec.Ribbon, GetDraggableItem,
                         DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Scroll );
    }

    /// <summary>
    /// Returns null when no subscriber has a pressed item or the first one found has no augment
    /// callback. When the pressed item's Tag is null, it returns an empty DataObject.
    /// </summary>
    private static DataObject GetDraggableItem()
    {
      object pressedItem = null;
      Action<IDataObject, object> augmentDataObject = null;
      GallerySubscriber theSubscriber = null;
      foreach( var subscriber in GallerySubscribers )
      {
        if( subscriber.HasPressedItem )
        {
          pressedItem = subscriber.PressedItem;
          augmentDataObject = subscriber.AugmentDataObject;
          theSubscriber = subscriber;
          break;
        }
      }

      if( null == theSubscriber )
        return null;

      if( null == pressedItem )
        return null;

      if( null == augmentDataObject )
        return null;

      var dataObject = new DataObject();

      object tag = null;
      if( pressedItem is BarButtonItem )
      {
        tag = ((BarButtonItem)pressedItem).Tag;
      }
      else if( pressedItem is GalleryItem )
      {
        tag = ((GalleryItem)pressedItem).Tag;
      }

      if( null != tag )
      {
        augmentDataObject( dataObject, tag );
      }

      return dataObject;
    }

    private void Gallery_ItemClick( object sender, GalleryItemClickEventArgs args )
    {
      // With no ItemClicked subscribers, clicks are ignored entirely and no warning is logged.
      if( null != ItemClicked )
      {
        var item = args.Item.Tag as T;
        if( null != item )
        {
          ItemClicked( sender, new ObjectEventArgs<T>( item ) );
        }
        else
        {
          m_logger.LogWarningFormat( "Gallery item without appropriate tag.  Expected a tag of type {0}.", typeof(T) );
        }
      }
    }

    internal void ClearPressedItem()
    {
      foreach( var gallerySubscriber in GallerySubscribers )
      {
        gallerySubscriber.ClearPressedItem();
      }
    }

    private void newItemButton_ItemClick( object sender, ItemClickEventArgs e )
    {
      // Null means no new-item function was configured or it produced no resource; in that case
      // the gallery is left unchanged.
      var resource = m_gallerySpec.CallNewItemFunction();
      if( null != resource )
      {
        GalleryUtility.AddItem( m_gallerySpec.Gallery.Groups, resource );
      }
    }

    private void LoadItems()
    {
      // Resources are requested as squares of the hover size, e.g. 96x96 when ItemHoverSize is 96;
      // AddItem then scales each thumbnail down to the gallery's ImageSize.
      LoadItems( m_resourceStore.GetResources( m_gallerySpec.ItemType, new Size( m_gallerySpec.ItemHoverSize, m_gallerySpec.ItemHoverSize ) ) );
    }

    private void LoadItems( IEnumerable<ImageResource> resources )
    {
      GalleryUtility.LoadGallery( m_gallerySpec.Gallery, resources );
    }

    private class GallerySubscriber
    {
      private readonly BaseGallery m_gallery;
      private object m_pressedItem = null;
      private Action<IDataObject,object> m_augmentDataObject = null;
      private readonly string m_itemType;

      public GallerySubscriber( BaseGallery gallery, string itemType )
      {
        m_gallery = gallery;
        m_itemType = itemType;
      }

      public BaseGallery Gallery
      {
        get { return m_gallery; }
      }

      public bool HasPressedItem
      {
        get { return m_pressedItem != null; }
      }

      public string ItemTypeName
      {
        get { return m_itemType; }
      }

      public object PressedItem
      {
        get { return m_pressedItem; }
      }

      public Action<IDataObject, object> AugmentDataObject
      {
        get { return m_augmentDataObject; }
        set { m_augmentDataObject = value; }
      }

      public void FireGalleryItemMouseDown( GalleryItem galleryItem )
      {
        // The stored item stays set until ClearPressedItem runs on some manager sharing the list.
        m_pressedItem = galleryItem;

        EventUtility.FireEventWithObject( GalleryItemMouseDown, this, galleryItem );
      }

      public event EventHandler<ObjectEventArgs<GalleryItem>> GalleryItemMouseDown;

      public void ClearPressedItem()
      {
        if( m_pressedItem != null )
        {
          m_pressedItem = null;
        }
      }
    }
  }
}
