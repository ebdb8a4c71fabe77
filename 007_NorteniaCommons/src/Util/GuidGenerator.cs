/*
 * The static GuidGenerator forwards NewGuid to a replaceable IGuidGenerator that defaults to
 * System.Guid text. EnumerableGuidGenerator can be installed to hand out a fixed sequence, and
 * RevertToDefault restores the system generator.
 */
using System.Collections.Generic;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// This uses whichever library procures guids in .net.
  /// </summary>
  public class WindowsGuidGenerator : IGuidGenerator
  {
    public string NewGuid()
    {
      // The default ToString gives 36 characters of lower-case hex and hyphens.
      return System.Guid.NewGuid().ToString();
    }
  }
  
  public class EnumerableGuidGenerator : IGuidGenerator
  {
    private readonly IEnumerator<string> m_guids;

    public EnumerableGuidGenerator( IEnumerable<string> guids )
    {
      m_guids = guids.GetEnumerator();
    }

    public string NewGuid()
    {
      // An enumerator starts before its first item, so the first call returns the first item of
      // the sequence.
      m_guids.MoveNext();
      return m_guids.Current;
    }
  }

  public static class GuidGenerator
  {
    static GuidGenerator()
    {
      RevertToDefault();
    }
    
    private static IGuidGenerator s_current;

    public static void SetGenerator( IGuidGenerator generator )
    {
      s_current = generator;
    }

    public static void RevertToDefault()
    {
      s_current = new WindowsGuidGenerator();
    }

    public static string NewGuid()
    {
      return s_current.NewGuid();
    }
  }
}
