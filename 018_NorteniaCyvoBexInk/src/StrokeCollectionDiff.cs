/*
 * Compares two stroke lists by guid and returns the drawing actions that turn the first into the
 * second: removals for guids only in s0, then additions for strokes in s1 whose guid was not
 * matched. For s0 {A,B} and s1 {B,C} the result is RemoveStroke(A), AddStroke(C); strokes present
 * in both give no action even if their points changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Ink;
using System.Linq;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink
{
  public class StrokeCollectionDiff
  {
    public IList<IDrawingAction> Diff( List<Stroke> s0, List<Stroke> s1 )
    {
      var ret = new List<IDrawingAction>();

      // strokes which existed but not now
      var found = new List<string>();
      foreach ( var s in s0 )
      {
        var guid = s.GetGuid();
          
        if ( null == s1.Find( ( s2 ) =>
                              Equals( s2.GetGuid(), guid ) ) )
        {
          ret.Add(new DrawingActions.RemoveStroke( guid ));
        }
        else
        {
          found.Add(guid);
        }
      }

      // strokes that we didn't already know about
      foreach ( var s in s1 )
      {
        var guid = s.GetGuid();

        if ( found.Contains( guid ) )
        {
        }
        else
        {
          ret.Add(new DrawingActions.AddStroke(s));
        }
      }

      return ret;
    }
  }
}
