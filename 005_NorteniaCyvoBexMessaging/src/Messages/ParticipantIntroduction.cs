/*
 * Declares an empty class with no members or behavior.
 */
namespace Nortenia.CyvoBex.Messaging.Messages {
  class ParticipantIntroduction {
  }
}
