namespace Nortenia.CommonInterfaces.Graphic
{
	/// <summary>
	/// IScrollTracker is meant to be implemented by classes that have different
	/// performance characteristics during scroll events and normal operating modes.
	/// For example, a scrollable image will typically use low-quality rendering
	/// when the user is scrolling to enhance interactive performance. When the
	/// user stops scrolling, the scene is redrawn at higher quality. IScrollTracker
	/// offers a simple API to support this behavior.
	/// </summary>
	public interface IScrollTracker
	{
		/// <summary>
		/// Denote the begining of a user-initiated scrolling operation.
		/// </summary>
		void ScrollBegin ();
		/// <summary>
		/// Denote continuation of a user-initiated scrolling operation, including the new
		/// X and Y scrollbar-equivalent positions.
		/// </summary>
		void ScrollContinue ( int x, int y );
		/// <summary>
		/// Denote the end of a user-initiated scrolling operation.
		/// </summary>
		void ScrollEnd ();

		/// <summary>
		/// Flag indicating whether or not the object is currently being scrolled
		/// </summary>
		bool IsScrolling { get; }

		/// <summary>
		/// Scroll step size (for example, a zoom control panel's Up/Down/Left/Right buttons)
		/// </summary>
		int ScrollSmallIncrement { get; set; }
		/// <summary>
		/// Large scroll step (for example, Paging Up/Down, etc.)
		/// </summary>
		int ScrollLargeIncrement { get; set; }
	}
}
