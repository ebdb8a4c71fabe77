using Drawing=System.Drawing;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Exception thrown when an image exceeds specified dimensions.
  /// </summary>
  public class ImageSizeException : SizeException<Drawing.Size>
  {
    /// <summary>
    /// Size is a struct, so later changes to the image do not change ActualSize.
    /// </summary>
    public ImageSizeException( Drawing.Image image, Drawing.Size maxSize )
        : base( image.Size, maxSize )
    { }

    public ImageSizeException( Drawing.Image image, Drawing.Size maxSize, string desc )
        : base( image.Size, maxSize, desc )
    { }
  }
}
