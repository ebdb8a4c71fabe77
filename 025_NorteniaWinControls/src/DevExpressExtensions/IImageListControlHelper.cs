/*
 * Contract for keeping small and large DevExpress image collections addressed by string key, with
 * add, update, lookup, clear and batched-update calls.
 */
using System.Drawing;
using DevExpress.Utils;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public interface IImageListControlHelper
  {
    ImageCollection LargeImages { get; }
    ImageCollection SmallImages { get; }

    int AddImage( string key, Bitmap image );

    int AddImage( string key, Bitmap smallImage, Bitmap largeImage );

    void UpdateImage( string key, Bitmap image );

    /// <summary>
    /// Pairs with EndUpdate; callers bracket bulk changes between the two.
    /// </summary>
    void BeginUpdate();

    void EndUpdate();

    void Clear();

    void BindImageCollections( ImageCollection smallImages, ImageCollection largeImages );

    int FindImageIndex( string key );

    ImageListControlHelper.ImagePair FindImage( string key );
  }
}
