/*
 * Takes a no-argument GenericDelegate to run on the UI thread.
 */
using Nortenia.Commons.Delegates;

namespace Nortenia.CommonInterfaces
{
	public interface IThreadDispatcher
	{
		void RunOnUIThread(GenericDelegate.NoArgs func);
	}
}
