/*
 * Gathers timing results per operation name and logs them periodically. Add records each result
 * into an OperationPerfStat under a shared lock and starts a System.Timers.Timer on first use, so
 * nothing is logged until something is measured. Each tick runs LogStats, which swaps in an empty
 * dictionary and logs the old one, so each report covers only invocations since the previous tick.
 * Stop drops the timer, and a later Add or Start creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Util
{
  public class PerfCollector : IPerfCollector
  {
    private readonly LogHelper m_logger = new LogHelper( "Perf" );
    private Dictionary<string, OperationPerfStat> m_perfByOpName = new Dictionary<string,OperationPerfStat>();
    private readonly object m_statsLock = new object();
    /// <summary>
    /// Shared instance behind Default; assigning Default replaces it for every later reader.
    /// </summary>
    private static IPerfCollector m_default = new PerfCollector();
    private TimeSpan m_statOutputInterval;
    private System.Timers.Timer m_timer;

    public static IPerfCollector Default
    {
      get
      {
        return m_default;
      }
      set
      {
        m_default = value;
      }
    }

    public PerfCollector()
      : this(TimeSpanUtility.Minutes(5))
    {
    }

    public PerfCollector( TimeSpan statOutputInterval )
    {
      m_statOutputInterval = statOutputInterval;
    }

    public void Add( StopwatchObserver.Results stopwatchResults )
    {
      lock( m_statsLock )
      {
        OperationPerfStat opPerfStat = CollectionUtility.FetchOrCreateValue( m_perfByOpName, stopwatchResults.OperationName );
        opPerfStat.AddInvocation( stopwatchResults.TotalElapsedMs );

        if( !IsStarted )
        {
          DoStart();
        }
      }
    }

    private bool IsStarted
    {
      get
      {
        // Stop sets m_timer to null, which is what lets DoStart build a fresh timer later.
        return m_timer != null;
      }
    }

    private void DoStart()
    {
      if (!IsStarted)
      {
        m_timer = new System.Timers.Timer();
        m_timer.Elapsed += new ElapsedEventHandler( LogStats );
        // The interval comes from the constructor; the parameterless one passes
        // TimeSpanUtility.Minutes(5).
        m_timer.Interval = m_statOutputInterval.TotalMilliseconds;
        m_timer.Start();
      }
    }
    
    public void Start()
    {
      lock( m_statsLock )
      {
        DoStart();
      }
    }

    public void Stop()
    {
      lock( m_statsLock )
      {
        if( m_timer != null )
        {
          m_timer.Stop();
          m_timer = null;
        }
      }
    }

    private void LogStats( object sender, ElapsedEventArgs e )
    {
      // Swapping instead of clearing lets the old dictionary be formatted after the lock is
      // released, while concurrent Add calls fill the new one.
      Dictionary<string, OperationPerfStat> perfByOpName = m_perfByOpName;
      lock( m_statsLock )
      {
        m_perfByOpName = new Dictionary<string, OperationPerfStat>();
      }
      StringBuilder sb = new StringBuilder();
      sb.AppendLine( "OperationPerfStats: " );

      foreach( KeyValuePair<string, OperationPerfStat> info in perfByOpName )
      {
        sb.AppendLine
        (
          string.Format
              (
                "  operationName={0}; invocationCount={1:d}; avgTimeMs={2:d}; lowTimeMs={3:d}; highTimeMs={4:d}; totalTimeMs={5:d}",
                info.Key,
                info.Value.InvocationCount,
                info.Value.AvgMs,
                info.Value.LowMs,
                info.Value.HighMs,
                info.Value.TotalMs
              )
        );
      }
      m_logger.LogInfo( sb.ToString() );
    }
  }
}
