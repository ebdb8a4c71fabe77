/*
 * Unknown is 0, so a default-initialized category reads as Unknown.
 */
namespace Nortenia.MessagingInterfaces
{
  public enum MessageCategoryEnum
  {
    Unknown = 0,
    Meta,
    Data,
    Domain,
    PeerMessage,
    ApplicationLevel,
    Application,
    ActionMessage,
    Sequenced,
    Command,
    Query,
    Event
  }
}
