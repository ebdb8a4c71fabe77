using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// Adapts content before it is inserted into an HTML note.
  /// </summary>
  public interface INoteTransformer
  {
    /// <summary>
    /// Transform content for injection into an HTML note.
    /// </summary>
    ContentValue Transform( ContentValue input );
  }
}
