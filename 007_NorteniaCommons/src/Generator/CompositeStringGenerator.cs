/*
 * Builds one string from every child generator's Next output, in array order, separated by single
 * spaces.
 */
using System.Text;

namespace Nortenia.Commons.Generator
{
  public class CompositeStringGenerator : StringGenerator
  {
    private StringGenerator[] m_childGenerators;
    private const string SEPARATOR = " ";

    public CompositeStringGenerator( params StringGenerator[] childGenerators )
    {
      m_childGenerators = childGenerators;
    }

    public string Next()
    {
      StringBuilder sb = new StringBuilder();

      foreach( StringGenerator child in m_childGenerators )
      {
        sb.Append( child.Next() ).Append( SEPARATOR );
      }

      // Trim drops the trailing separator, but an empty child still adds a space, so children "a",
      // "", "b" give "a  b".
      return sb.ToString().Trim();
    }
  }
}
