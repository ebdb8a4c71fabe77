/*
 * Event payload wrapping one object of any type.
 */
using System;

namespace Nortenia.CommonInterfaces.EventHandling
{
  public class ObjectEventArgs<T> : EventArgs
  {
    public ObjectEventArgs(T obj)
    {
      m_obj = obj;
    }
    
    public override string ToString()
    {
      // A default value prints as "", so null does not throw.
      return (!Equals(default(T), m_obj)) ? m_obj.ToString() : "";
    }

    public T Object
    {
      get { return m_obj; }
    }

    private readonly T m_obj;
  }
}
