using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.UICommon.Events
{
  /// <summary>
  /// What the user asked to be done to the game: UI parts fire these, and the application
  /// carries them out (runs the action, deletes or adds the object, tells the other participants).
  /// </summary>
  public static class UserActionChannel
  {
    public static event EventHandler<ObjectEventArgs<IUserAction>> UserActionRequested;
    public static event EventHandler<ObjectEventArgs<DomainObjectRef>> RequestedDeleteDomainObject;
    public static event EventHandler<DomainObjectEventArgs> RequestedAddDomainObjectToContext;
    public static event EventHandler<DomainObjectEditedEventArgs> DomainObjectEdited;
    public static event EventHandler<ContentChangeEventArgs> ContentChanged;

    public static void FireUserActionEvent( object sender, IUserAction action )
    {
      UserActionRequested.FireEventWithObject( sender, action );
    }

    public static void FireRequestedDeleteDomainObject( object sender, DomainObjectRef objectRef )
    {
      RequestedDeleteDomainObject.FireEventWithObject( sender, objectRef );
    }

    public static void FireRequestedAddDomainObjectToContext( object sender, DomainObjectEventArgs e )
    {
      RequestedAddDomainObjectToContext.FireEvent( sender, e );
    }

    public static void FireDomainObjectEdited( object sender, DomainObjectEditedEventArgs e )
    {
      DomainObjectEdited.FireEvent( sender, e );
    }

    public static void FireContentChanged( object sender, ContentChangeEventArgs e )
    {
      ContentChanged.FireEvent( sender, e );
    }
  }
}
