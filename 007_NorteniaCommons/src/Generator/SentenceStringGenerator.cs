/*
 * Turns a child generator's output into a sentence by upper-casing its first character and adding
 * a period; empty output comes back unchanged.
 */
namespace Nortenia.Commons.Generator
{
  public class SentenceStringGenerator : StringGenerator
  {
    private StringGenerator m_child;

    public SentenceStringGenerator( StringGenerator child )
    {
      m_child = child;
    }

    public string Next()
    {
      string someString = m_child.Next();

      if( someString.Length > 0 )
      {
        return someString.Substring( 0, 1 ).ToUpper() + someString.Substring( 1 ) + ".";
      }
      return someString;
    }
  }
}
