/*
 * An ArrayList subclass whose Add, Insert, Remove and indexer are typed to KeyValuePairData.
 * Untyped base members can still store other objects, and reading those through the indexer throws
 * InvalidCastException at the cast.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class KeyValuePairDataCollection :
    System.Collections.ArrayList
  {
    public Data.Common.V1.KeyValuePairData Add(Data.Common.V1.KeyValuePairData obj)
    {
      base.Add(obj);
      return obj;
    }

    /// <summary>
    /// Appends a newly constructed KeyValuePairData and returns it for the caller to populate.
    /// </summary>
    public Data.Common.V1.KeyValuePairData Add()
    {
      Data.Common.V1.KeyValuePairData obj = new Data.Common.V1.KeyValuePairData();
      return Add(obj);
    }

    public void Insert(int index, Data.Common.V1.KeyValuePairData obj)
    {
      base.Insert(index, obj);
    }

    public void Remove(Data.Common.V1.KeyValuePairData obj)
    {
      base.Remove(obj);
    }

    public Data.Common.V1.KeyValuePairData this[int index]
    {
      get { return (Data.Common.V1.KeyValuePairData) base[index]; }
      set { base[index] = value; }
    }
  }
}
