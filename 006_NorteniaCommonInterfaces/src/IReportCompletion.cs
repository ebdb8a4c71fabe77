/*
 * Exposes a Complete event with the plain EventHandler signature.
 */
using System;

namespace Nortenia.CommonInterfaces
{
	public interface IReportCompletion
	{
		event EventHandler Complete;
	}
}
