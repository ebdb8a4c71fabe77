using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// Gate consulted before accepting new content.
  /// </summary>
  public interface IContentSizeMonitor
  {
    /// <summary>
    /// Return true if the content should be checked further and says yes to proceed.  
    /// </summary>
    bool CheckContentSize( ContentValue newContent );
  }
}
