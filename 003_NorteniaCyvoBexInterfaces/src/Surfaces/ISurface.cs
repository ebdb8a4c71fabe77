/*
 * Contract for a surface that holds positioned surface objects over a background, a grid and a
 * fog-of-war layer, and reports changes to objects, background, grid, layout and bounds through
 * events. Callers add, remove, find and hit-test objects, work with the selection, and convert
 * pixel counts into distances. Drawing from remote participants arrives as IDrawingAction batches,
 * and DrawingUpdated carries batches of the same type. SuspendEvents and ResumeEvents form a pair,
 * and AreEventsSuspended reports which of the two applies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Ink;
using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Persist;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
	/// <summary>
	/// Definition for a collection of ISurfaceObjects that are rendered to a drawing surface
	/// </summary>
  public interface ISurface : IDomainObject, INamed, IReferencable, IVersionedResource
	{
    SurfaceTypeEnum SurfaceType { get; }

		#region Events

		event SurfaceObjectEventHandler ObjectAdded;
		event SurfaceObjectEventHandler ObjectRemoved;
		event SurfaceObjectMovedEventHandler ObjectMoved;
    event SurfaceObjectEventHandler ObjectRotationChanged;
		event SurfaceObjectEventHandler SideShownChanged;
		event SurfaceObjectEventHandler ObjectVisiblityChanged;
    event SurfaceObjectEventHandler ObjectResized;
    event SurfaceObjectEventHandler ObjectChanged;
    event SurfaceObjectEventHandler ObjectUpdated;

    event SurfaceObjectEventHandler ObjectInvalidated;
		event SurfaceEventHandler ObjectsCleared;
    event SurfaceEventHandler BackgroundChanged;
    event SurfaceEventHandler BackgroundDrawingReplaced;
    event SurfaceEventHandler BackgroundDrawingUpdated;
    event SurfaceEventHandler GridChanged;
    event EventHandler<ObjectEventArgs<string>> ChangedSurfaceObjectProperty;
    event SurfaceEventHandler Invalidated;
    event SurfaceEventHandler LayoutChanged;
    event SurfaceEventHandler BoundsChanged;
    event SurfaceEventHandler Updated;
    event EventHandler<ObjectEventArgs<IEnumerable<IDrawingAction>>> DrawingUpdated;

		#endregion

    void SuspendEvents();

    void ResumeEvents();

    bool AreEventsSuspended { get; }
    SnapToGridEnum SnapToGrid { get; set; }
    ISurfaceBackground Background { get; set; }
    ISurfaceBackground UltimateBackground { get; }

    ISelection<ISurfaceObject> Selection { get; }
    IEnumerable<ISurfaceObject> Objects { get; }
    int ObjectCount { get; }

		bool HasBackground { get;  }

		ILayout Layout { get; set; }
		Size Size { get; }

		/// <summary>
		/// The Add overloads place an object by a 2-D point, by a 3-D point, or by a size.
		/// </summary>
		void Add( ISurfaceObject obj, Point location );
	  void Add( ISurfaceObject obj, Point3D location );
    void Add( ISurfaceObject obj, Size size);
		void Remove( ISurfaceObject obj );
		/// <summary>
		/// Objects can be removed by instance or by the same string id that FindObjectById takes.
		/// </summary>
		void Remove( string objId );

		void Clear();
    /// <summary>
    /// Hit-tests one point and returns a SurfaceObjectHit, which holds the object, the part that
    /// was hit, an optional edge and any hits beneath it.
    /// </summary>
    SurfaceObjectHit ObjectAt( Point location );
    IEnumerable<T> GetObjects<T>() where T : class,ISurfaceObject;
    ISurfaceObject[] ObjectsIn( Rectangle rectangle );
    ISurfaceObject[] GetObjectStack( Rectangle bounds );
    ISurfaceObject FindObjectById( string surfaceObjectId );

    IInkDrawing BackgroundDrawing { get; set; }
    ISurfaceGrid Grid { get; }
    Size CanvasSizeInPixels { get; }
    Distance CalcDistanceInPixels( Direction direction, int pixels );

    void ClearSelection();

    void UpdateDrawingFromRemoteParticipant( IEnumerable<IDrawingAction> drawingActions );
    void FireSurfaceUpdated();

    ISurfaceLayer FogOfWarLayer { get; }
  }
}
