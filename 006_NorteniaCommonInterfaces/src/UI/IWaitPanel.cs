/*
 * Holds a title, message, nullable percent complete and cancel permission.
 */
namespace Nortenia.CommonInterfaces.UI
{
	public interface IWaitPanel
	{
		string Title { get; set; }
		string Message { get; set; }

		int? PercentComplete { get; set; }

		bool AllowCancel { get; set; }
	}
}
