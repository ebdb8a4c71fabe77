/*
 * A null-object content source: every Find returns null and clears the flag, so ContentStore's
 * fallback finds nothing and caches nothing.
 */
using System.IO;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.Commons.IO
{
  public class NoExternalContentSource : IContentSource
  {
    #region IContentSource Members

    public Stream Find(string uri)
    {
      return null;
    }

    public Stream Find(ContentSpec spec)
    {
      return null;
    }

    public Stream Find(ContentSpec spec, out bool existsButIsDifferent)
    {
      existsButIsDifferent = false;
      return null;
    }

    #endregion
  }
}
