/*
 * Settable name with a NameChanged event carrying the INamed object itself.
 */
using System;

namespace Nortenia.CommonInterfaces
{
	public interface INamed
	{
		string Name { get; set; }
		event System.EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<INamed>> NameChanged;
	}
}
