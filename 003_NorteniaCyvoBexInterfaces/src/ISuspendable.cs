/*
 * Contract for objects whose work can be paused by Suspend and restarted by Resume.
 */
namespace Nortenia.CyvoBex.Interfaces
{
  public interface ISuspendable
  {
    void Suspend();
    void Resume();
  }
}
