/*
 * Converts shared-object action messages to and from user actions. ToDataString turns an action
 * and an object reference into SharedObjectActionData through SharedObjectConverter and serializes
 * it. ActionFromData deserializes the payload, converts the object reference, and returns a
 * SharedObjectUserAction whose delegate calls the matching ShareableObjectEventChannel.Default
 * method with observedOnly false. Share, Unshare and Remove go through factory delegates built in
 * the constructor, while Open and Close are built inline.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Messaging.Messages;

namespace Nortenia.CyvoBex.Messaging
{
	public class SharedObjectActionMessageFactory : BaseDomainObjectConverter, ISharedObjectActionMessageFactory
	{
		/// <summary>
		/// Uses "SharedObjectActionMessage" as the message name when none is given.
		/// </summary>
		public SharedObjectActionMessageFactory(IContentResolver contentResolver, ICyvoBexDAO dao)
			: this( "SharedObjectActionMessage", contentResolver, dao )
		{}

		public delegate IUserAction FactoryMethod(string sender, DomainObjectRef domainObjectRef);

		private readonly SharedObjectConverter m_sharedObjConverter;
		private readonly string m_messageName;
		private readonly FactoryMethod m_createShare;
		private readonly FactoryMethod m_createUnshare;
        private readonly FactoryMethod m_createRemove;

		public SharedObjectActionMessageFactory(string messageName, IContentResolver contentResolver, ICyvoBexDAO dao )
			: base(contentResolver)
		{
			m_sharedObjConverter = new SharedObjectConverter(contentResolver, dao);
			m_messageName = messageName;
			// The channel call sits inside the inner lambda, so it is not made when the action is
			// created.
			m_createShare    = (sender, objRef) => new SharedObjectUserAction(false, () => ShareableObjectEventChannel.Default.Share   (objRef, observedOnly:false));
			m_createUnshare  = (sender, objRef) => new SharedObjectUserAction(false, () => ShareableObjectEventChannel.Default.StopSharing(objRef, observedOnly:false));
			m_createRemove   = (sender, objRef) => new SharedObjectUserAction(false, () => ShareableObjectEventChannel.Default.Remove(objRef, observedOnly:false));
		}

		public string MessageName
		{
			get { return m_messageName; }
		}

		/// <summary>
		/// Convert the data message to a function call.
		/// </summary>
		public IUserAction ActionFromData<T>(MessagingInterfaces.Message<T> message)
			where T : class
		{
			// message.Payload is handed to MessageSerializer, which deserializes it as
			// SharedObjectActionData.
			var actionData = MessageSerializer.Deserialize<SharedObjectActionData>(message.Payload);
			SharedObjectActionEnum action = actionData.Action;
			var objRef = DomainObjectRefConverter.FromData(actionData.SharedObject.DomainObject);

			switch (action)
			{
				case SharedObjectActionEnum.Share:
					return m_createShare(message.Sender, objRef);
				case SharedObjectActionEnum.Unshare:
					return m_createUnshare(message.Sender, objRef);
				case SharedObjectActionEnum.Remove:
					return m_createRemove(message.Sender, objRef);
				case SharedObjectActionEnum.Open:
					return new SharedObjectUserAction(false, () => ShareableObjectEventChannel.Default.Open(objRef, observedOnly:false));
				case SharedObjectActionEnum.Close:
					return new SharedObjectUserAction(false, () => ShareableObjectEventChannel.Default.Close(objRef, observedOnly:false));
				// Any other action value (Show, Hide, Update) throws IllegalValueException.
				default:
					throw new IllegalValueException("Unrecognized shared object action: " + action);
			}
		}

		/// <summary>
		/// The output is the string form that ActionFromData later reads back from a message
		/// payload.
		/// </summary>
		public string ToDataString(SharedObjectActionEnum action, DomainObjectRef obj)
		{
			var actionData = m_sharedObjConverter.ToData(action, obj);
            return MessageSerializer.Serialize(actionData);
		}
	}
}
