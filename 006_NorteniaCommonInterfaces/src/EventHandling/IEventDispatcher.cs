/*
 * Registers handlers for events wrapped in ObjectEventArgs<T>, either plainly or tied to a given
 * control's thread, plus a default EventHandler, and delivers events by sender and args.
 */
using System;

namespace Nortenia.CommonInterfaces.EventHandling
{
	public interface IEventDispatcher
	{
		void AddNonGuiEventHandler<EventArgsT> ( EventHandler<ObjectEventArgs<EventArgsT>> handler) where EventArgsT : class;
		void AddGuiEventHandler<EventArgsT, ControlT> ( EventHandler<ObjectEventArgs<EventArgsT>> handler, ControlT inThisControlsThread)
			where EventArgsT : class where ControlT : class;
		void AddDefaultEventHandler ( EventHandler handler );

		void DeliverEvent<EventArgT>(object sender, EventArgT eventArgs) where EventArgT : class;
	}
}
