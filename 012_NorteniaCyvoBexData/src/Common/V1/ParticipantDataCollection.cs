/*
 * Typed ArrayList of ParticipantData. The indexer setter stores any ParticipantData, including
 * null, at an existing index from 0 through Count minus 1; any other index throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Nortenia.CyvoBex.Data.Common.V1
{
  [Serializable()]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public class ParticipantDataCollection : ArrayList
  {
    public ParticipantData Add( ParticipantData obj ) { base.Add(obj); return obj; }
    public ParticipantData Add( ) { return Add( new ParticipantData ()); }
    public void Insert( int index, ParticipantData obj) { base.Insert(index, obj); }
    public void Remove( ParticipantData obj) { base.Remove(obj); }
    public ParticipantData this[int index] {get{return (ParticipantData)base[index];}set{base[index] = value;}}
  }
}
