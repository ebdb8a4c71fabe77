/*
 * Hands out 1, 2, 3 and so on from each instance; the lock gives concurrent callers of one
 * instance distinct values.
 */
namespace Nortenia.Commons.Generator
{
  public class MonotonicallyIncreasingIntGenerator : IntGenerator
  {
    public int Next()
    {
      int result;

      lock( c_nextLock )
      {
        result = c_next++;
      }

      return result;
    }

    private int c_next = 1;

    private object c_nextLock = new object();
  }
}
