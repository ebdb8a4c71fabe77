using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// Represents a Factory that creates Messages for MessageBus.
  /// </summary>
  public interface ISharedObjectActionMessageFactory : IMessageActionFactory
  {
    /// <summary>
    /// Creates a datastring initialized for the given action and the objectref.
    /// </summary>
    /// <param name="action">The DataMessageAction.</param>
    /// <param name="obj">The Domain Object that is effected by the action.</param>
    /// <returns>The datastring created.</returns>
    string ToDataString( SharedObjectActionEnum action, DomainObjectRef obj );
  }
}
