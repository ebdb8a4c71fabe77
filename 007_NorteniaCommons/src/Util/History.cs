using System.Collections.Generic;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Keeps items newest first, capped at MaxSize, with a cursor that Back moves toward older items
  /// and Forward moves toward newer ones.
  /// </summary>
  public class History<T>
      where T : class
  {
    private int m_currentIndex;
    private readonly List<T> m_items = new List<T>();

    public History( int maxSize = 50 )
    {
      m_currentIndex = 0;
      MaxSize = maxSize;
    }

    public int MaxSize { get; set; }

    public int Count
    {
      get { return m_items.Count; }
    }

    public T Back()
    {
      // With items [C, B, A], where C is newest, Back returns C and then B, leaving the cursor at
      // 2; Forward then returns C.
      return m_currentIndex >= m_items.Count || m_items.Count <= 0 ? null : m_items[ m_currentIndex++ ];
    }

    public T Forward()
    {
      if ( m_currentIndex <= 0 || m_items.Count <= 0 ) return null;
      --m_currentIndex;
      return m_currentIndex <= 0 ? null : m_items[ m_currentIndex - 1 ];
    }

    public void ResetCursor()
    {
      m_currentIndex = 0;
    }

    public void Push( T item )
    {
      // Only a repeat of the newest item is skipped, and Push leaves the cursor index unchanged.
      if ( m_items.Count > 0 && Equals( item, m_items[ 0 ] ) ) return;

      m_items.Insert( 0, item );

      if ( m_items.Count > MaxSize )
      {
        m_items.RemoveAt( m_items.Count - 1 );
      }
    }
  }
}
