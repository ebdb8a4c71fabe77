/*
 * Produces random integers from min to max, both inclusive, as strings.
 */
using System;

namespace Nortenia.Commons.Generator
{
  public class NumericStringGenerator : StringGenerator
  {
    private int m_min;
    private int m_max;
    public NumericStringGenerator( int min, int max )
      : this( new Random(), min, max ) { }

    private Random m_random = new Random();

    public NumericStringGenerator( Random random, int min, int max )
    {
      m_random = random;
      m_min = min;
      // Random.Next excludes its upper bound, so 1 is added here: min 1 and max 6 call Next(1, 7),
      // which can return 6.
      m_max = max + 1;
    }

    public string Next()
    {
      return m_random.Next( m_min, m_max ).ToString();
    }
  }
}
