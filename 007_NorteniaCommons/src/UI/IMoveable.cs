using Nortenia.Commons.Geometry;
using Nortenia.Commons.Graphic;

namespace Nortenia.Commons.UI
{
    /// <summary>
    /// This interface provides a way to ask a UI element that it should behave
    /// the same way when dragged to a new location, without spelling out
    /// specifically what it would need to do to make that happen.  In other words,
    /// by calling any MoveTo or MoveToOffset from an IMoveable object, the
    /// called object should take care of all of that itself without inveigling the
    /// caller.  This simplifies refactoring and makes it safe to shift MoveTo logic
    /// into base classes that derive from a class implementing IMoveable.
    /// </summary>
    public interface IMoveable : IGraphicObject
	{
		/// <summary>
		/// broadcast says whether listeners are told about the move.
		/// </summary>
		void MoveTo(System.Drawing.Point newLocation, bool broadcast);
		void MoveTo(Point3D newLocation, bool broadcast);
		void Nudge(Direction direction, int pixels);

	  bool IsLifted { get; }
		/// <summary>
		/// Lift marks where the move starts; PutDownAtOffset or CancelMove ends it.
		/// </summary>
		void Lift();
		void PutDownAtOffset(int dx, int dy);
		/// <summary>
		/// The position the object had when Lift was called; CancelMove returns it there.
		/// </summary>
		Point3D LiftedFrom { get; }
		void CancelMove();

		/// <summary>
		/// The edges of the object in its current position.
		/// </summary>
		int Top { get; }
		int Bottom { get; }
		int Left { get; }
		int Right { get; }
	}
}
