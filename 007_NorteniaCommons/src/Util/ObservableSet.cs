/*
 * Keeps a list of items that holds no duplicates by its equality comparer, and raises an event
 * after each change. Every read and write locks the inner list, but events are raised only after
 * the lock is released. Items hands out a copied snapshot, and Find, FindAll and RemoveAll work
 * over that copy, so callers can enumerate while other threads change the set. Remove calls Find,
 * which takes the same lock again; that nesting works because C# locks are reentrant on one
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A list of objects that provides notifications when 
  /// items are added and removed.
  /// </summary>
  public class ObservableSet<T> : IReadOnlyObservableSet<T> where T : class 
  {
    public event EventHandler<ObjectEventArgs<T>> ItemAdded;
    public event EventHandler<ObjectEventArgs<T>> ItemRemoved;
    public event EventHandler ListCleared;
    public event EventHandler Invalidated;

    private readonly List<T> m_innerList = new List<T>();
    /// <summary>
    /// Decides duplicates in Add and matches in Remove and Contains; the parameterless constructor
    /// passes EqualityComparer&lt;T&gt;.Default.
    /// </summary>
    private readonly IEqualityComparer<T> m_equalityComparer;

    public ObservableSet()
      : this(System.Collections.Generic.EqualityComparer<T>.Default)
    {
    }

    public ObservableSet(IEqualityComparer<T> equalityComparer)
    {
      m_equalityComparer = equalityComparer;
    }

    public bool Add(T item)
    {
      lock( m_innerList )
      {
        if (m_innerList.Contains(item, m_equalityComparer)) return false;
        m_innerList.Add(item);
      }
      // Raised outside the lock, so handlers do not block other threads using the set; a duplicate
      // returns false earlier and raises no event.
      ItemAdded.FireEventWithObject(this, item);
      return true;
    }

    public bool Remove(T item)
    {
      bool removed = false;
      T foundItem;
      lock( m_innerList )
      {
        // We can't just use Remove(T item) as it checks to see if the two item are reference
        // equal where as in this case we simply care if they are equal using a supplied 
        // equalityComparer (if any supplied) or our generic matcher
        foundItem = Find( x => m_equalityComparer.Equals( x, item ) );
        if ( foundItem != null )
        {
          removed = m_innerList.Remove(foundItem);
        }
      }
      if( removed )
      {
        ItemRemoved.FireEventWithObject(this, item);
      }
      return removed;
    }

    public bool Contains(T item)
    {
      lock( m_innerList )
      {
        return m_innerList.Contains( item, m_equalityComparer );
      }
    }

    public bool Contains( Predicate<T> matcher )
    {
      lock ( m_innerList )
      {
        return m_innerList.Find(matcher) != null;
      }
    }

    public IEnumerable<T> Items
    {
      get
      {
        lock( m_innerList )
        {
          return new List<T>( m_innerList );
        }
      }
    }

    public void Clear()
    {
      lock (m_innerList)
      {
        m_innerList.Clear();
      }

      ListCleared.FireEvent(this, EventArgs.Empty);
    }

    public void ReplaceItems( IEnumerable<T> newItems )
    {
      lock (m_innerList)
      {
        m_innerList.Clear();
        // newItems go in as given, with no per-item equality check, and listeners get one
        // Invalidated event rather than an ItemAdded per item.
        m_innerList.AddRange(newItems);
      }

      Invalidated.FireEvent(this, EventArgs.Empty);
    }

    public int Count
    {
      get
      {
        lock (m_innerList)
        {
          return m_innerList.Count;
        }
      }
    }

    public T this[int i]
    {
      get
      {
        lock (m_innerList)
        {
          return m_innerList[i];
        }
      }
    }

    public T First
    {
      get
      {
        return this[0];
      }
    }

    public T Find( Predicate<T> matcher )
    {
      return Items.FirstOrDefault( item=>matcher.Invoke( item ) );
    }

    public IEnumerable<T> FindAll(Predicate<T> matcher)
    {
      // Items is read when FindAll is called, but the matcher only runs as the result is
      // enumerated.
      return from t in Items where matcher.Invoke(t) select t;
    }

    public int RemoveAll(Predicate<T> matcher)
    {
      int result = 0;

      // Looping over the snapshot lets Remove change the inner list without breaking this loop;
      // for items a, b, c with a matcher hitting a and c, Remove runs twice and 2 is returned.
      foreach(T item in Items)
      {
        if (matcher.Invoke(item))
        {
          Remove(item);
          result++;
        }
      }
      return result;
    }
  }
}
