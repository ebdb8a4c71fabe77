using System;

namespace Nortenia.CommonInterfaces.UI
{
	/// <summary>
	/// IScrollContent is an interface implemented by IViewport-based
	/// objects that are aware of their clients and expect them to be
	/// updated when the scroll location is changed.
	/// </summary>
	public interface IScrollContent
	{
		/// <summary>
		/// Raised so clients refresh after the content's scroll location changes.
		/// </summary>
		event EventHandler ScrollPositionInvalidated;
	}
}
