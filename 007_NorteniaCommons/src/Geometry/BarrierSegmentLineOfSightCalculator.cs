/*
 * Decides whether the segment from origin to (x1, y1) is clear of a set of barrier segments,
 * testing each barrier with GeometricOperations.Intersect. The overload without an out parameter
 * stops at the first hit; the one with an out parameter scans every barrier and reports the hit
 * nearest the origin. Both return true only when no barrier intersects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.Geometry
{
  public class BarrierSegmentLineOfSightCalculator
  {
    public static bool HasLineOfSight( Point origin, int x1, int y1,
                      IEnumerable<LineSegment> barrierSegments )
    {
      Point dummy = Point.Empty;
      return HasLineOfSight( origin, x1, y1, barrierSegments, out dummy, true );
    }

    public static bool HasLineOfSight( Point origin, int x1, int y1,
                      IEnumerable<LineSegment> barrierSegments, out Point firstObstruction )
    {
      return HasLineOfSight( origin, x1, y1, barrierSegments, out firstObstruction, false );
    }

    private static bool HasLineOfSight( Point origin, int x1, int y1,
                       IEnumerable<LineSegment> barrierSegments,
                       out Point firstObstruction,
                       bool breakOnFirstObstruction )
    {
      LineSegment segment = new LineSegment( origin.X, origin.Y, x1, y1 );
      Point closestObstruction = Point.Empty;
      bool unobstructed = true;
      double minDistance = Double.PositiveInfinity;
      firstObstruction = Point.Empty;

      foreach( LineSegment barrierSegment in barrierSegments )
      {
        Point segmentIntersection =
          GeometricOperations.Intersect( segment, barrierSegment );

        if( !segmentIntersection.IsEmpty )
        {
          double distance =
            GeometricOperations.Distance( origin, segmentIntersection );
          // The first hit is accepted whatever its distance; later hits replace it only when
          // strictly nearer, so a tie keeps the earlier barrier.
          if( closestObstruction.IsEmpty || distance < minDistance )
          {
            closestObstruction = segmentIntersection;
            minDistance = distance;
            firstObstruction = closestObstruction;
            unobstructed = false;
            // In this mode the reported point is the first hit in enumeration order, not
            // necessarily the nearest.
            if( breakOnFirstObstruction )
            {
              break;
            }
          }
        }
      }

      return unobstructed;
    }
  }
}
