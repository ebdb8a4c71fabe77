using System;
using System.Linq;
using System.Reflection;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Characters
{
	class AutoSaveCharacterWatcher : AutoSaveWorker<Character>
	{
		public AutoSaveCharacterWatcher( ICyvoBexDAO dao, TimeSpan saveInterval )
			: base( Interfaces.CyvoBexObjectTypeEnum.Character, dao, saveInterval )
		{
		}

		public override void StartWatching( Character obj )
		{
			// If the domain object was reconstructed from a previous version and was updated, mark it as dirty so that it will get automatically saved
			if( obj.WasTransformedOnLoad ) MarkAsDirty( obj );
			
			// Subscribe to all the object's events that indicate it has changed, and just mark it as dirty.
			obj.Updated += ( e, m ) => MarkAsDirty( obj );

			// Use reflection to subscribe to the remaining events
			var events = obj.GetType().GetEvents();
			// Events typed EventHandler or PropertyChangedEventHandler get a handler that marks
			// the character dirty; other delegate types are skipped. The explicit Updated
			// subscription above is separate from this loop.
			foreach( var evt in events )
			{
				var eventHandlerType = evt.EventHandlerType;

				if( eventHandlerType == typeof( EventHandler ) )
				{
					evt.AddEventHandler( obj, new EventHandler( ( e, m ) => MarkAsDirty( obj ) ) );
				}
				else if( eventHandlerType == typeof( System.ComponentModel.PropertyChangedEventHandler ) )
				{
					evt.AddEventHandler( obj, new System.ComponentModel.PropertyChangedEventHandler( ( e, m ) => MarkAsDirty( obj ) ) );
				}
				// else not interested
			}
		}
	}
}
