using System;

namespace Nortenia.Commons.Value
{
  /// <summary>
  /// Represents a value that can notify an event when it is set.
  /// </summary>
  public struct ObservableValue<T> : IEquatable<ObservableValue<T>>
  {
    /// <summary>
    /// A mutable struct: copies hold their own value, so setting one copy leaves the others
    /// unchanged.
    /// </summary>
    private T m_value;
    private readonly Action m_onValueChanged;

    /// <summary>
    /// Constructor.  Notification is suppressed.
    /// </summary>
    /// <param name="onValueChanged">The action to fire when the value is set.</param>
    /// <param name="value">The initial value.</param>
    public ObservableValue( Action onValueChanged, T value )
    {
      // The constructors never fire the callback.
      m_onValueChanged = onValueChanged;
      m_value = value;
    }

    /// <summary>
    /// Constructor.  Notification is suppressed.
    /// </summary>
    /// <param name="onValueChanged">The action to fire when the value is set.</param>
    public ObservableValue( Action onValueChanged )
      : this( onValueChanged, default( T ) )
    {
    }

    public bool Equals( ObservableValue<T> other )
    {
      // Only the value is compared; the callback is ignored.
      return Equals( other.m_value, m_value );
    }

    public override bool Equals( object obj )
    {
      if ( obj == null ) return false;
      if ( obj.GetType() != typeof ( ObservableValue<T> ) ) return false;
      return Equals( (ObservableValue<T>) obj );
    }

    public override int GetHashCode()
    {
      // Throws for a null value of a reference type.
      return ( m_value.GetHashCode() * 397 );
    }

    public static bool operator ==( ObservableValue<T> left, ObservableValue<T> right )
    {
      return left.Equals( right );
    }

    public static bool operator !=( ObservableValue<T> left, ObservableValue<T> right )
    {
      return !left.Equals( right );
    }

    public void SetValue( T value, bool doFireChangedEvent )
    {
      // Setting an equal value does nothing and fires no event.
      if ( Equals( m_value, value ) ) return;
      m_value = value;
      if ( doFireChangedEvent && null != m_onValueChanged )
      {
        m_onValueChanged();
      }
    }

    public void SetValueNoEvents( T value )
    {
      SetValue( value, false );
    }

    public T Value
    {
      get { return m_value; }
      set { SetValue( value, true ); }
    }
  }
}
