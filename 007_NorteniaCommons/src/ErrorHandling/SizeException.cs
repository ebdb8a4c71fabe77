using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Exception thrown when an object exceeds a specified size.
  /// </summary>
  public class SizeException<T> : Exception
  {
    /// <summary>
    /// T is used only through ToString in the message. No size comparison happens here, so the
    /// caller decides what counts as too big.
    /// </summary>
    private T m_maxSize;
    private T m_actualSize;
    private string m_description;

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="actualSize">Actual size of object</param>
    /// <param name="maxSize">Max size of object</param>
    public SizeException( T actualSize, T maxSize )
        : this( actualSize, maxSize, null ) { }

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="actualSize">Actual size of object</param>
    /// <param name="maxSize">Max size of object</param>
    public SizeException( T actualSize, T maxSize, string description )
        : base( string.Format( "Object ({0}) of size {1} does not fit within max size, {2}.", description, actualSize, maxSize ) )
    {
      // For example, actual 2048, max 1024 and description "upload" give "Object (upload) of size
      // 2048 does not fit within max size, 1024." A null description leaves the parentheses empty.
      m_actualSize = actualSize;
      m_maxSize = maxSize;
      m_description = description;
    }

    /// <summary>
    /// Max size of object.
    /// </summary>
    public T MaxSize
    {
      get
      {
        return m_maxSize;
      }
    }

    /// <summary>
    /// Actual size of object.
    /// </summary>
    public T ActualSize
    {
      get
      {
        return m_actualSize;
      }
    }

    public string Description
    {
      get { return m_description; }
    }
  }
}
