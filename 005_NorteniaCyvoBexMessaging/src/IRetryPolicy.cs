/*
 * Declares a retry policy: whether to retry, how long to wait, and resetting.
 */
namespace Nortenia.CyvoBex.Messaging
{
  public interface IRetryPolicy
  {
    bool ShouldRetry { get; }
    int SecondsToWaitBeforeRetry { get; }
    void WaitBeforeRetry();
    void Reset();
  }
}
