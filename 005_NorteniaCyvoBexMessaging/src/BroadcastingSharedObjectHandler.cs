/*
 * Turns share, unshare, remove, close and open notifications about a domain object into action
 * messages sent through the messenger. Each public handler passes its matching action to
 * SendMessage. SendMessage drops events that were not initiated locally, has the factory serialize
 * the action and object reference into a string, and wraps that string in an envelope sent as the
 * local participant.
 */
namespace Nortenia.CyvoBex.Messaging
{
  using System;
  using Nortenia.Commons.Value;
  using Nortenia.CyvoBex.Data;
  using Nortenia.CyvoBex.Domain;
  using Nortenia.MessagingInterfaces;

  /// <summary>
  /// Listens to shared object events and then publishes MQ messages.
  /// </summary>
  public class BroadcastingSharedObjectHandler : Nortenia.CyvoBex.Domain.Events.ISharedObjectHandler
  {
    private readonly ISharedObjectActionMessageFactory m_sharedObjectActionMessageFactory;
    private readonly IMessenger m_messenger;

    public BroadcastingSharedObjectHandler( ISharedObjectActionMessageFactory sharedObjectActionMessageFactory, IMessenger messenger )
    {
      m_sharedObjectActionMessageFactory = sharedObjectActionMessageFactory;
      m_messenger = messenger;
    }

    public void Shared( DomainObjectRef objectRef, bool isLocallyInitiated )
    {
      SendMessage( Data.Message.V1.SharedObjectActionEnum.Share, objectRef, isLocallyInitiated );
    }

    public void Unshared( DomainObjectRef objectRef, bool isLocallyInitiated )
    {
      SendMessage( Data.Message.V1.SharedObjectActionEnum.Unshare, objectRef, isLocallyInitiated );
    }

    public void Removed( DomainObjectRef objectRef, bool isLocallyInitiated )
    {
      SendMessage( Data.Message.V1.SharedObjectActionEnum.Remove, objectRef, isLocallyInitiated );
    }

    public void Closed( DomainObjectRef objectRef, bool isLocallyInitiated )
    {
      SendMessage( Data.Message.V1.SharedObjectActionEnum.Close, objectRef, isLocallyInitiated );
    }

    public void Opened( DomainObjectRef objectRef, bool isLocallyInitiated )
    {
      SendMessage( Data.Message.V1.SharedObjectActionEnum.Open, objectRef, isLocallyInitiated );
    }

    #region Off implementation
    private void SendMessage( Data.Message.V1.SharedObjectActionEnum action, DomainObjectRef objRef, bool isLocallyInitiated )
    {
      // Events that did not start here produce no message, so only locally initiated changes are
      // published.
      if( !isLocallyInitiated ) return;
      string serializedContent = m_sharedObjectActionMessageFactory.ToDataString( action, objRef );
      SendMessage( serializedContent );
    }

    private void SendMessage( string payload )
    {
      // The envelope names the local participant as sender and uses the action message category
      // and the content action name, with the factory's string as payload.
      Message<String> messageEnvelope = new Message<string>( Participant.LocalParticipant.ParticipantId, MessageCategoryEnum.ActionMessage, Messages.ContentActionMessage.ActionName, payload );
      m_messenger.SendMessage( messageEnvelope );
    }
    #endregion
  }
}
