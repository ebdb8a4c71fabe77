using System;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// An initiative result. Scores order by rank: a higher total sorts first, so a list sorted with
  /// CompareTo is in turn order.
  /// </summary>
  [Serializable]
  public class Score : IComparable<Score>
  {
    private readonly int m_total;

    public Score( int total )
    {
      m_total = total;
    }

    public Score Copy()
    {
      return new Score( m_total );
    }

    public int CompareTo( Score other )
    {
      if( null == other ) return 1;
      return other.m_total.CompareTo( m_total );
    }

    public override bool Equals( object obj )
    {
      var other = obj as Score;
      return null != other && other.m_total == m_total;
    }

    public override int GetHashCode()
    {
      return m_total;
    }

    public override string ToString()
    {
      return m_total.ToString();
    }
  }
}
