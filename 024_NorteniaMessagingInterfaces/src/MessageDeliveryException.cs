/*
 * Exception subclass with message-only and message-plus-inner-exception constructors,
 * distinguishing delivery errors by type.
 */
using System;
namespace Nortenia.MessagingInterfaces
{
  public class MessageDeliveryException : Exception
  {
    public MessageDeliveryException( string message ) : base( message )
    {
    }

    public MessageDeliveryException( string message, Exception innerException ) : base( message, innerException )
    {
    }
  }
}
