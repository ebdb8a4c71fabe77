/*
 * Returns the string given to the constructor from every call to Next, null included.
 */
namespace Nortenia.Commons.Generator
{
  public class ConstantStringGenerator : StringGenerator
  {
    private readonly string m_value;

    public ConstantStringGenerator( string value )
    {
      m_value = value;
    }

    public string Next()
    {
      return m_value;
    }
  }
}
