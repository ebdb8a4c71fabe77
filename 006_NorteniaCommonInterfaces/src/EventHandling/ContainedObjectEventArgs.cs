/*
 * Event payloads that pair an object with the container holding it; the derived class also carries
 * the value before and after a change. Each stores its constructor arguments and exposes them only
 * through getters.
 */
using System;

namespace Nortenia.CommonInterfaces.EventHandling
{
  public class ContainedObjectEventArgs<ContainerT, ObjT> : EventArgs
  {
    public ContainedObjectEventArgs(ContainerT container, ObjT obj)
    {
      m_container = container;
      m_obj = obj;
    }

    public ContainerT Container
    {
      get { return m_container; }
    }

    public ObjT Obj
    {
      get { return m_obj; }
    }

    private ContainerT m_container;
    private ObjT m_obj;
  }

  public class ContainedObjectValueChangeEventArgs<ContainerT, ObjT, ValueT> : ContainedObjectEventArgs<ContainerT, ObjT>
  {
    /// <summary>
    /// The two values are stored as passed; nothing checks that they differ.
    /// </summary>
    public ContainedObjectValueChangeEventArgs(ContainerT container, ObjT obj, ValueT fromValue, ValueT toValue) : base(container, obj)
    {
      m_fromValue = fromValue;
      m_toValue = toValue;
    }

    public ValueT FromValue
    {
      get { return m_fromValue; }
    }

    public ValueT ToValue
    {
      get { return m_toValue; }
    }

    private ValueT m_fromValue;
    private ValueT m_toValue;
  }
}
