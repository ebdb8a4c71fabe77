/*
 * A typed wrapper over ArrayList for AttachedPropertyData items. Add, Insert, Remove and the
 * indexer take or return that type, but the inherited untyped ArrayList members still accept any
 * object, and the indexer's cast then throws InvalidCastException on such an item.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class AttachedPropertyDataCollection :
    System.Collections.ArrayList
  {
    public Data.Common.V1.AttachedPropertyData Add(Data.Common.V1.AttachedPropertyData obj)
    {
      base.Add(obj);
      return obj;
    }

    /// <summary>
    /// Creates a default item, appends it and returns that same instance so the caller can fill it
    /// in place.
    /// </summary>
    public Data.Common.V1.AttachedPropertyData Add()
    {
      Data.Common.V1.AttachedPropertyData obj = new Data.Common.V1.AttachedPropertyData();
      return Add(obj);
    }

    public void Insert(int index, Data.Common.V1.AttachedPropertyData obj)
    {
      base.Insert(index, obj);
    }

    public void Remove(Data.Common.V1.AttachedPropertyData obj)
    {
      base.Remove(obj);
    }

    public Data.Common.V1.AttachedPropertyData this[int index]
    {
      get { return (Data.Common.V1.AttachedPropertyData) base[index]; }
      set { base[index] = value; }
    }
  }
}
