/*
 * Abstraction over sleeping for a given TimeSpan.
 */
using System;

namespace Nortenia.Commons.Threading
{
	public interface IThreadingOps
	{
		void Sleep(TimeSpan timeToSleep);
	}
}
