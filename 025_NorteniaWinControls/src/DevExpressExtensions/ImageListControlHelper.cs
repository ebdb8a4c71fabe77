/*
 * Keeps keyed bitmaps in small and large variants under stable indices and mirrors them into two
 * DevExpress image collections. Every add or replacement rebuilds both collections from the
 * dictionary, ordered by index, so a key's index is also its position in each collection. Calls
 * between BeginUpdate and EndUpdate skip the rebuild and are applied once by EndUpdate.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using Nortenia.Commons.Delegates;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class ImageListControlHelper : IImageListControlHelper
  {
    private ImageCollection m_smallImages = new ImageCollection();
    private ImageCollection m_largeImages = new ImageCollection();
    private readonly Dictionary<string, ImageItem> m_imageItemsByKey = new Dictionary<string, ImageItem>();
    private bool m_isUpdating = false;

    public ImageListControlHelper()
    {
      // These sizes apply only to the default collections; BindImageCollections replaces them with
      // whatever the caller supplies.
      m_largeImages.ImageSize = new Size( 48, 48 );
      m_smallImages.ImageSize = new Size( 24, 24 );
    }

    public ImageCollection LargeImages
    {
      get { return m_largeImages; }
    }

    public ImageCollection SmallImages
    {
      get { return m_smallImages; }
    }

    public int AddImage( string key, Bitmap image )
    {
      return AddImage(key, image, image);
    }

    public int AddImage( string key, Bitmap smallImage, Bitmap largeImage )
    {
      // A new key takes the current count as its index, while a known key keeps its index; e.g.
      // adding a and b gives 0 and 1, re-adding a keeps 0, and a new c gets 2.
      var index = m_imageItemsByKey.ContainsKey( key ) ? m_imageItemsByKey[key].Index : m_imageItemsByKey.Count;
      m_imageItemsByKey[key] = new ImageItem( new ImagePair( smallImage, largeImage ), index );

      if( !m_isUpdating )
      {
        ReloadImageCollections();
      }

      return index;
    }

    public void UpdateImage( string key, Bitmap image )
    {
      AddImage( key, image );
    }

    private void ReloadImageCollections()
    {
      LoadImages( m_smallImages, pair => pair.SmallImage );
      LoadImages( m_largeImages, pair => pair.LargeImage );
    }

    public void BeginUpdate()
    {
      m_isUpdating = true;
    }

    public void EndUpdate()
    {
      ReloadImageCollections();
      m_isUpdating = false;
    }

    public void Clear()
    {
      // Only the dictionary is emptied, so the bound collections keep their images until the next
      // rebuild, and later keys are numbered again from 0.
      m_imageItemsByKey.Clear();
    }

    /// <summary>
    /// Collections bound earlier are no longer updated; the new ones are refilled immediately from
    /// the current entries.
    /// </summary>
    public void BindImageCollections( ImageCollection smallImages, ImageCollection largeImages )
    {
      m_smallImages = smallImages;
      m_largeImages = largeImages;

      ReloadImageCollections();
    }

    private void LoadImages( ImageCollection target, GenericDelegate<Image>.OneArg<ImagePair> imageGetter )
    {
      target.Clear();

      // Sorting by index ensures collection position equals index no matter how the dictionary
      // enumerates its entries.
      var validImages = new SortedList<int, ImagePair>( m_imageItemsByKey.Count );
      foreach( var imageItem in m_imageItemsByKey )
      {
        validImages.Add( imageItem.Value.Index, imageItem.Value.Pair );
      }

      foreach( var validImage in validImages )
      {
        var image = imageGetter( validImage.Value );
        target.Images.Add( image );
      }
    }

    private T FindImageItemProperty<T>( string key, T defaultValue, GenericDelegate<T>.OneArg<ImageItem> getter )
    {
      // Returns defaultValue for unknown keys, so FindImageIndex gives -1 and FindImage gives
      // null.
      return m_imageItemsByKey.ContainsKey( key ) ? getter( m_imageItemsByKey[key] ) : defaultValue;
    }

    public int FindImageIndex( string key )
    {
      return FindImageItemProperty( key, -1, item => item.Index );
    }

    public ImagePair FindImage( string key )
    {
      return FindImageItemProperty( key, (ImagePair)null, item => item.Pair );
    }

    public class ImagePair
    {
      private readonly Bitmap m_smallImage;
      private readonly Bitmap m_largeImage;

      public ImagePair( Bitmap smallImage, Bitmap largeImage )
      {
        m_smallImage = smallImage;
        m_largeImage = largeImage;
      }

      public Bitmap SmallImage
      {
        get { return m_smallImage; }
      }

      public Bitmap LargeImage
      {
        get { return m_largeImage; }
      }
    }

    private class ImageItem
    {
      private readonly ImagePair m_pair;
      private readonly int m_index;

      public ImageItem( ImagePair pair, int index )
      {
        m_pair = pair;
        m_index = index;
      }

      public ImagePair Pair
      {
        get { return m_pair; }
      }

      public int Index
      {
        get { return m_index; }
      }
    }
  }
}
