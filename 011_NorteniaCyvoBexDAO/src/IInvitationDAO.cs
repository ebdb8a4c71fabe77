using System.Collections.Generic;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Game ids are strings here, not the Guids used by the other DAOs.
  /// </summary>
  public interface IInvitationDAO
  {
    /// <summary>
    /// Collects all invitations pending for a specific game.
    /// </summary>
    /// <param name="gameId">The id of the game to get invitations from.</param>
    /// <returns>All the invitations pending for the game.</returns>
    IEnumerable<Invitation> RetrieveInvitationsForGame( string gameId );

    /// <summary>
    /// Adds an invitation to the game.
    /// </summary>
    /// <param name="gameId">The id of the game to add the invitation to.</param>
    /// <param name="invitation">The invitation to add to the game.</param>
    /// <returns>True if the invitation was successfully added, and false otherwise.</returns>
    bool AddInvitationToGame( string gameId, Invitation invitation );
  }
}
