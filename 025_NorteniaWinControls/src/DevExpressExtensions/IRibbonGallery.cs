namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// A gallery shown in the ribbon (implemented by RibbonGallery; no member is used yet).
  /// </summary>
  public interface IRibbonGallery
  {
  }
}
