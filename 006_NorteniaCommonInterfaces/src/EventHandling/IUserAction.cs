using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CommonInterfaces.EventHandling
{
	/// <summary>
	/// Defines a layer for actions used within the user interface
	/// </summary>
	public interface IUserAction
	{
		/// <summary>
		/// Runs the action; the flags below describe where it belongs and where it started.
		/// </summary>
		void Exec ();
		string ActionName { get; }
		
		bool IsGuiAction { get; }
		bool IsLocallyInitiated { get; }
	}
}
