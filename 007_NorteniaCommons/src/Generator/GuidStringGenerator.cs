/*
 * Returns a new random GUID on each call, in its default hyphenated string form.
 */
using System;

namespace Nortenia.Commons.Generator
{
  public class GuidStringGenerator : StringGenerator
  {
    public string Next()
    {
      return Guid.NewGuid().ToString();
    }
  }
}
