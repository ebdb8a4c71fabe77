/*
 * Accumulates count, total, highest and lowest elapsed milliseconds for one operation;
 * AddInvocation updates them and the properties read them.
 */
using System;

namespace Nortenia.Commons.Util
{
  public class OperationPerfStat
  {
    public int InvocationCount { get; private set; }

    public long TotalMs { get; private set; }

    public long HighMs { get; private set; }

    public long LowMs { get; private set; }

    public long AvgMs
    {
      get
      {
        double avg = TotalMs *1f / InvocationCount;
        return (int)Math.Round( avg );
      }
    }

    public void AddInvocation( long elapsedTimeMs )
    {
      HighMs = Math.Max( HighMs, elapsedTimeMs );
      // The first invocation seeds LowMs, since the default 0 would otherwise stay lowest.
      LowMs = InvocationCount == 0 ? elapsedTimeMs : Math.Min( LowMs, elapsedTimeMs );
      TotalMs += elapsedTimeMs;
      InvocationCount++;
    }
  }
}
