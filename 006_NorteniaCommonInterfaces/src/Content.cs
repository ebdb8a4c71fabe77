using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Nortenia.CommonInterfaces
{
  /// <summary>
  /// A holder for a particular specification, state and value.
  /// </summary>
  /// <typeparam name="T">The type of the value contained.</typeparam>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class Content<T> : IDisposable where T : class
  {
    /// <summary>
    /// Assigned once from a shared static counter, so each Content gets a distinct number even when
    /// created from several threads, until the int wraps.
    /// </summary>
    private readonly int m_instanceNumber;

    private ContentSpec m_spec;
    private T m_value;
    private ContentStatusEnum m_status;
    private int m_percentComplete;

    /// <summary>Raised when the Status of the object has changed</summary>
    public event EventHandler StatusChanged;
    /// <summary>Raised when PercentComplete of the object has changed</summary>
    public event EventHandler PercentCompleteChanged;

    /// <summary>
    /// Create a new content given a spec.
    /// The spec given will the be owned and maintained by the 
    /// created object. e.g to copy make sure you give the 
    /// constructor a copy of the spec.
    /// </summary>
    /// <param name="value">used to specify an initial value</param>
    public Content(ContentSpec spec, T value)
      : this(spec, value, ContentStatusEnum.Complete, 100)
    {
    }
    
    private bool m_isLoaded = true;
    private bool m_isValueDisposable = true;

    /// <summary>
    /// All public constructors end here, so the null check below covers both new and copied
    /// content.
    /// </summary>
    private Content(ContentSpec spec, T value, ContentStatusEnum status, int percentComplete)
    {
      // The number is taken before the null check, so a constructor call that throws still
      // consumes a number.
      m_instanceNumber = Interlocked.Increment(ref s_nextInstanceNumber);
      if (Equals(value, null))
        throw new ArgumentNullException("Value", "Content value cannot be null.");

      m_spec = spec;
      m_value = value;
      m_status = status;
      m_percentComplete = percentComplete;
    }

    /// <summary>
    /// Make a copy of the other Content. Optionally providing a custom copy function, for 
    /// the Value. If copyfunc is null then the value is not copied (Just the reference 
    /// is duplicated).
    /// </summary>
    /// <param name="copyFunc">The copy function to use to copy the value</param>
    public Content(Content<T> other, Func<T, T> copyFunc)
      : this(new ContentSpec(other.Spec), CopyValue(other.Value, copyFunc), other.Status, other.PercentComplete)
    {
    }

    public int InstanceNumber
    {
      get { return m_instanceNumber; }
    }

    /// <summary>Raised when the value is changed.</summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// With no copy function the new Content shares the same value object as the source. The lock
    /// is held on the value while copying.
    /// </summary>
    private static T CopyValue(T value, Func<T, T> copyFunc)
    {
      if (null == copyFunc)
        return value;
      lock(value)
      {
        return copyFunc(value);
      }
    }

    #region Equality

    /// <summary>
    /// Two null references count as equal; a null left side with a non-null right side does not.
    /// </summary>
    public static bool AreEqual(Content<T> lhs, Content<T> rhs, Func<T, T, bool> valueEquals)
    {
      if (null != lhs)
        return lhs.AreEqual(rhs, valueEquals);
      return null == rhs;
    }

    /// <summary>
    /// Cheap field comparisons run first so the caller's value comparison runs only when status,
    /// progress and spec already match.
    /// </summary>
    public bool AreEqual(Content<T> other, Func<T, T, bool> valueEquals)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      if (!Equals(other.m_status, m_status)) return false;
      if (!Equals(other.m_percentComplete, m_percentComplete)) return false;
      if (!Equals(other.m_spec, m_spec)) return false;

      return
        valueEquals(other.m_value, m_value);
    }

    public bool Equals(Content<T> other)
    {
      return AreEqual(other, GetEqualsFunction());
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      // Exact type match only, so a TransientContent never equals a plain Content even with
      // identical fields.
      if (obj.GetType() != typeof (Content<T>)) return false;
      return Equals((Content<T>) obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Only spec and value feed the hash, so status and progress changes do not move an item
        // within a hash set.
        return ((null != m_spec ? m_spec.GetHashCode() : 0) * 397) ^ m_value.GetHashCode();
      }
    }

    #endregion

    /// <summary>
    /// True only when both specs compare equal or both references are the same; the values are not
    /// compared.
    /// </summary>
    public static bool EqualSpecs(Content<T> lhs, Content<T> rhs)
    {
      if (ReferenceEquals(lhs, rhs))
        return true;
      if (null == lhs)
        return false;
      if (null == rhs)
        return false;

      return Equals(lhs.m_spec, rhs.m_spec);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The value is released only when it implements IDisposable, and disposed only if this Content
    /// owns it; the finalizer path touches nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        IDisposable d = m_value as IDisposable;
        if (null != d)
        {
          m_value = null;
          if (IsValueDisposable)
          {
            d.Dispose();
          }
        }
      }
    }

    ~Content()
    {
      Dispose(false);
    }

    #region Comparison operators

    public static bool operator ==(Content<T> left, Content<T> right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(Content<T> left, Content<T> right)
    {
      return !Equals(left, right);
    }

    #endregion

    public override string ToString()
    {
      return string.Format("Content(instanceNumber={0}, spec={1}, status={2}, pctComplete={3}, value={4})",
                           m_instanceNumber,
                           m_spec,
                           m_status,
                           m_percentComplete,
                           m_value);
    }

    #region Properties

    public ContentSpec Spec
    {
      get { return m_spec; }
    }

    /// <summary>
    /// Whether to dispose the associated value when the value is replaced or the status is disposed.
    /// 
    /// The effect of this setting will vary depending on the context but typically if
    /// the value is wrapping a native resource this value should be set to true otherwise
    /// it should be false. This is hard to generalize and theoretically should be passed 
    /// as an argument to the constructor. 
    /// </summary>
    public bool IsValueDisposable
    {
      get { return m_isValueDisposable; }
      internal set { m_isValueDisposable = value; }
    }

    public T Value
    {
      get { return m_value; }
      set
      {
        IDisposable d = null;
        // Locking on this matches UpdateFrom and TakeValueOf, which lock on Content instances as
        // well.
        lock (this)
        {
          if (Equals(value, null))
            throw new ArgumentNullException("Value", "Content value cannot be null.");

          // Assigning an equal value is a no-op: no event fires and the old value is kept, not
          // disposed.
          if (ValueIsEqual(value)) return;

          if (null != m_value && IsValueDisposable)
          {
            d = m_value as IDisposable;
          }

          m_value = value;
        }
        // The event fires outside the lock and before the old value is disposed, so handlers may
        // still read the old value object.
        FireChangedEvent(ValueChanged);
        if (null != d)
        {
          d.Dispose();
        }
      }
    }

    /// <summary>
    /// Checks if new value is actually different from the current value.
    /// </summary>
    private bool ValueIsEqual(T value)
    {
      Func<T, T, bool> equalsFunc = GetEqualsFunction();
      return equalsFunc(m_value, value);
    }

    /// <summary>
    /// Falls back to object.Equals when no function has been registered for T. The map is static
    /// per closed type, so a registration affects every Content of that T.
    /// </summary>
    public Func<T, T, bool> GetEqualsFunction()
    {
      lock(m_equalsFunctionMapLock)
      {
        if (m_equalsFunctionMap.ContainsKey(typeof(T)))
        {
          return m_equalsFunctionMap[typeof(T)];
        }
        else
        {
          return Equals;
        }
      }

    }

    public static void RegisterEqualsFunction(Func<T, T, bool> equalsFunc)
    {
      lock (m_equalsFunctionMapLock)
      {
        m_equalsFunctionMap[typeof(T)] = equalsFunc;
      }
    }

    public static void ClearEqualsFunctions()
    {
      lock(m_equalsFunctionMapLock)
      {
        m_equalsFunctionMap.Clear();
      }
    }

    private static int s_nextInstanceNumber = 0;
    private static readonly object m_equalsFunctionMapLock = new object();
    private static readonly Dictionary<Type, Func<T, T, bool>> m_equalsFunctionMap = new Dictionary<Type, Func<T, T, bool>>(); 

    /// <summary>
    /// No equality check here: setting the same status still raises StatusChanged.
    /// </summary>
    public ContentStatusEnum Status
    {
      get { return m_status; }
      set
      {
        m_status = value;
        FireChangedEvent(StatusChanged);
      }
    }

    /// <summary>
    /// Stored as given; no range check is made against 0 to 100.
    /// </summary>
    public int PercentComplete
    {
      get { return m_percentComplete; }
      set
      {
        m_percentComplete = value;
        FireChangedEvent(PercentCompleteChanged);
      }
    }

    private void FireChangedEvent(EventHandler handler)
    {
      if (null != handler)
      {
        handler(this, EventArgs.Empty);
      }
    }
    #endregion

    #region Copying

    /// <summary>
    /// Copies the status and ContentSpec of the Source into this spec.
    /// </summary>
    public void UpdateFrom(Content<T> source)
    {
      lock (this)
      {
        // Construct a new content spec then set some fields.
        // as SpecChanged not implemented we don't need to reconstruct
        m_status = source.Status;
        // The spec is copied, not shared, so later edits to either spec do not affect the other.
        m_spec = new ContentSpec(source.Spec);
        m_percentComplete = source.PercentComplete;
        if (m_isLoaded)
        {
          // Only loaded content takes the source value and subscribes. Each call adds another
          // handler to the source, so calling UpdateFrom twice runs TakeValueOf twice per change.
          TakeValueOf(source);
          // If the source has its value changed then we should change our value
          source.ValueChanged += (e, g) =>
          {
            lock (source)
            {
              source.IsValueDisposable = IsValueDisposable;
            }
            TakeValueOf(source);
          };
        }
      }
    }

    /// <summary>
    /// Disposal ownership moves from the source to this Content, so exactly one of the two disposes
    /// the shared value.
    /// </summary>
    public void TakeValueOf(Content<T> source)
    {
      T newValue;
      lock (source)
      {
        newValue = source.Value;
        IsValueDisposable = source.IsValueDisposable;
        if (IsValueDisposable)
        {
          source.IsValueDisposable = false;
        }
      }

      Value = newValue;
    }

    public bool IsLoaded
    {
      get { return m_isLoaded; }
      set { m_isLoaded = value; }
    }

    #endregion
  }
}
