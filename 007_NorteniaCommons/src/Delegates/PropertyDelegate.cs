/*
 * Wraps a parameterless getter, and in the subclass a setter, so that a property can be read and
 * written through a delegate. It also keeps the target object and a name taken from the getter's
 * method name. When the target implements INotifyPropertyChanged, every PropertyChanged
 * notification from it is raised again as ValueChanged, whichever property changed.
 */
using System;
using System.ComponentModel;

namespace Nortenia.Commons.Delegates
{
  public class PropertyDelegate<T>
  {
    public delegate T PropertyGetter();

    private Delegate m_getter;
    private object m_target;
    private string m_propName;

    public event System.EventHandler ValueChanged;

    public PropertyDelegate( object target, PropertyGetter getter )
    {
      m_target = target;
      m_getter = getter;
      // Takes the part after the first underscore, so a getter compiled as get_Width yields Width.
      // A method name without any underscore makes the index throw IndexOutOfRangeException.
      m_propName = getter.Method.Name.Split( new char[] { '_' } )[1];

      INotifyPropertyChanged notifier = (target as INotifyPropertyChanged);
      if (notifier != null)
      {
        notifier.PropertyChanged += new PropertyChangedEventHandler(notifier_PropertyChanged);
      }
    }

    void notifier_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if( null != ValueChanged )
      {
        ValueChanged( this, EventArgs.Empty );
      }
    }

    public T Value
    {
      get
      {
        return (T) m_getter.DynamicInvoke( new object [] { } );
      }
    }

    public object Target
    {
      get
      {
        return m_target;
      }
    }

    public string Name
    {
      get
      {
        return m_propName;
      }
    }
  }

  public class PropertyReadWriteDelegate<T> : PropertyDelegate<T>
  {
    public delegate void PropertySetter( T propValue );

    private Delegate m_setter;

    public PropertyReadWriteDelegate( object target, PropertyGetter getter, PropertySetter setter )
      : base( target, getter )
    {
      m_setter = setter;
    }

    new public T Value
    {
      get
      {
        return base.Value;
      }
      set
      {
        m_setter.DynamicInvoke( new object[] { value } );
      }
    }
  }
}
