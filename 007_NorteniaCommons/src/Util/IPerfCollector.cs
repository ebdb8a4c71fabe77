/*
 * Declares a collector that accepts stopwatch results and can be started and stopped.
 */
namespace Nortenia.Commons.Util
{
    public interface IPerfCollector
    {
        void Add(StopwatchObserver.Results stopwatchResults);
        void Start();
        void Stop();
    }
}
