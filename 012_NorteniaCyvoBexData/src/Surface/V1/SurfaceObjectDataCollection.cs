/*
 * Typed ArrayList for SurfaceObjectData. Casting happens only in the indexer getter, so an item of
 * another type stored through the base API fails there with InvalidCastException.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
  using System;
  /// <remarks/>
  [System.SerializableAttribute()]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]

  public class SurfaceObjectDataCollection :
    System.Collections.ArrayList
  {
    public SurfaceObjectData Add(SurfaceObjectData obj)
    {
      base.Add(obj);
      return obj;
    }

    /// <summary>
    /// Builds a default SurfaceObjectData, appends it and hands it back.
    /// </summary>
    public SurfaceObjectData Add()
    {
      SurfaceObjectData obj = new SurfaceObjectData();
      return Add(obj);
    }

    public void Insert(int index, SurfaceObjectData obj)
    {
      base.Insert(index, obj);
    }

    public void Remove(SurfaceObjectData obj)
    {
      base.Remove(obj);
    }

    public SurfaceObjectData this[int index]
    {
      get { return (SurfaceObjectData) base[index]; }
      set { base[index] = value; }
    }
  }
}
