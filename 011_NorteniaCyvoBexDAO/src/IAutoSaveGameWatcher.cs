/*
 * Contract for starting to watch one game and later stopping.
 */
using Nortenia.CyvoBex.Domain.GameRooms;

namespace Nortenia.CyvoBex.DAO
{
  public interface IAutoSaveGameWatcher
  {
    void StartWatching(IGame game);

    void Stop();
  }
}
