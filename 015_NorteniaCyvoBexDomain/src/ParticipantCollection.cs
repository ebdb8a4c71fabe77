using System.Collections.Generic;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// The participants of a game, in the order they were added.
  /// </summary>
  public class ParticipantCollection : List<Participant>
  {
  }
}
