/*
 * Typed ArrayList of PointData items kept in list order. Add(obj) appends and returns obj, and
 * Add() does the same with a new default PointData.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class PointDataCollection : ArrayList
  {
    public PointData Add( PointData obj ) { base.Add(obj); return obj; }
    public PointData Add( ) { return Add( new PointData ()); }
    public void Insert( int index, PointData obj) { base.Insert(index, obj); }
    public void Remove( PointData obj) { base.Remove(obj); }
    public PointData this[int index] {get{return (PointData)base[index];}set{base[index] = value;}}
  }
}
