/*
 * Event argument types for surface notifications. Each carries the surface or surface object
 * concerned and a BroadcastChanges flag chosen by whoever raises the event. The object-level
 * arguments get the surface from the object itself. The moved variant adds start and end 3-D
 * points, and the changed variant adds a snapshot of string key/value changes.
 */
using Nortenia.Commons.Graphic;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	/// <summary>
	/// Define the event arguments for any event that takes a ISurface
	/// </summary>
	public class SurfaceEventArgs : System.EventArgs
	{
		public ISurface Surface { get; private set; }
	  public bool BroadcastChanges { get; private set; }

		public SurfaceEventArgs(ISurface surface, bool broadcastChanges)
		{
			Surface = surface;
		  BroadcastChanges = broadcastChanges;
		}
	}

	/// <summary>
	/// Define the event arguments for any event that takes a ISurfaceObject
	/// </summary>
	public class SurfaceObjectEventArgs : System.EventArgs
	{
    public ISurfaceObject SurfaceObject { get; private set; }
    public bool BroadcastChanges { get; private set; }

		public SurfaceObjectEventArgs( ISurfaceObject surfaceObject, bool broadcastChanges )
		{
      SurfaceObject = surfaceObject;
      BroadcastChanges = broadcastChanges;
		}

		public ISurface Surface
		{
			// Read live from the object, so it gives the object's current surface; if the args
			// were built with a null object, this throws NullReferenceException.
			get { return SurfaceObject.Surface; }
		}
	}

	public class SurfaceObjectMovedEventArgs : SurfaceObjectEventArgs
	{
    public SurfaceObjectMovedEventArgs(ISurfaceObject surfaceObject, bool broadcastChanges, Point3D moveFrom, Point3D moveTo)
			: base( surfaceObject, broadcastChanges )
		{
			MoveFrom = moveFrom;
			MoveTo = moveTo;
		}

		public Point3D MoveFrom { get; private set; }
		public Point3D MoveTo { get; private set; }
	}

  public class SurfaceObjectChangedEventArgs : SurfaceObjectEventArgs
  {
    private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> m_changes;

    public SurfaceObjectChangedEventArgs(ISurfaceObject surfaceObject, bool broadcastChanges, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> changes)
      : base(surfaceObject, broadcastChanges)
    {
      // Copies the sequence at construction, so later edits to the caller's collection do not
      // appear in Changes; a null sequence makes the List constructor throw ArgumentNullException.
      m_changes = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>(changes);
    }

    public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> Changes { get { return m_changes; } }
  }
}
