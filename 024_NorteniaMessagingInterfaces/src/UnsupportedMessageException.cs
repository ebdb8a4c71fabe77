/*
 * Exception naming a message that could not be handled; the name appears in the text "Message
 * '<name>' is unsupported." and in MessageName.
 */
using System;
namespace Nortenia.MessagingInterfaces
{
  public class UnsupportedMessageException : Exception
  {
    private readonly string m_messageName;

    public UnsupportedMessageException( string messageName )
      : base( string.Format( "Message '{0}' is unsupported.", messageName ) )
    {
      m_messageName = messageName;
    }

    public string MessageName
    {
      get { return m_messageName; }
    }
  }
}
