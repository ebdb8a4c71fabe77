/*
 * An image resource that keeps only a thumbnail scaled to the requested size. The spec-only
 * constructor leaves name, group and thumbnail empty.
 */
namespace Nortenia.Commons.IO
{
  using System.Drawing;
  using CommonInterfaces;
  using CommonInterfaces.IO;
  using Graphic;

  public class ImageResource
    : Resource
  {
    public ImageResource( ContentSpec imageSpec )
      : base( imageSpec, string.Empty, string.Empty )
    {
    }

    public ImageResource( ContentSpec imageSpec, IFileInfo imageFile, string name, string group, Size thumbnailSize )
      : base( imageSpec, name, group )
    {
      // The opened bitmap copy is disposed once Resize has produced the thumbnail. Assigning
      // Thumbnail raises the base class's ThumbnailChanged event.
      using( Bitmap bitmap = BitmapUtility.OpenBitmapCopy( imageFile ) )
      {
        Thumbnail = BitmapUtility.Resize( bitmap, thumbnailSize );
      }
    }
  }
}
