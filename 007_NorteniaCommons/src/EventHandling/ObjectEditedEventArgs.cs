/*
 * Describes an edit to an object as the edited object plus an ordered list of property name/value
 * string pairs; the single-property constructor builds a one-element list.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.EventHandling
{
  /// <summary>
  /// Generic arguments for an event.
  /// </summary>
  public class ObjectEditedEventArgs<T> where T : class 
  {
    private readonly T m_obj;
    private readonly List<KeyValuePair<String,String>> m_propertyChanges;

    public ObjectEditedEventArgs( T obj, String propertyName, String propertyValue ) : 
      this( obj, new [] { new KeyValuePair<string, string>( propertyName, propertyValue ) } ) {}

    public ObjectEditedEventArgs( T obj, IEnumerable<KeyValuePair<string, string>> propertyChanges )
    {
      m_obj = obj;
      // Copies the sequence, so later changes to the caller's collection don't alter this event; a
      // null sequence makes the List constructor throw here.
      m_propertyChanges = new List<KeyValuePair<string, string>>( propertyChanges );
    }

    public T Object
    {
      get { return m_obj; }
    }

    public IEnumerable<KeyValuePair<string, string>> PropertyChanges
    {
      get
      {
        return m_propertyChanges;
      }
    }

    public int ChangeCount
    {
      get { return m_propertyChanges.Count; }
    }
  }
}
