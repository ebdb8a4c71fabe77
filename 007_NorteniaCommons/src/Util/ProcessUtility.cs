/*
 * Starts an executable and reports the outcome as an ExecuteStatus instead of throwing. Both
 * Execute overloads follow the same steps: fail if the file is missing, look up running processes
 * named like the file without its extension, shut them down or abort as ifAlreadyRunning asks, and
 * finally call Process.Start. ExecuteStatus carries the started Process on success, or an error
 * flag, non-blank messages and any caught exception on failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  public static class ProcessUtility
  {
    public enum ActionIfAlreadyRunningType
    {
      LaunchNewProcess,
      ShutdownExistingProcess,
      AbortLaunch
    }

    public class ExecuteStatus
    {
      private Process m_process = null;
      private bool m_isError = false;
      private readonly List<string> m_messages = new List<string>();
      private Exception m_exception = null;

      /// <summary>
      /// Success sets only the process; Error sets the flag and exception, leaves the process null,
      /// and passes its message through AddMessage.
      /// </summary>
      public static ExecuteStatus Success( Process process )
      {
        ExecuteStatus exeStatus = new ExecuteStatus();
        exeStatus.m_process = process;
        exeStatus.m_isError = false;
        return exeStatus;
      }

      public static ExecuteStatus Error( Exception ex, string message )
      {
        ExecuteStatus exeStatus = new ExecuteStatus();
        exeStatus.m_isError = true;
        exeStatus.m_process = null;
        exeStatus.m_exception = ex;
        exeStatus.AddMessage( message );
        return exeStatus;
      }

      public void AddMessage( string message )
      {
        // Null, empty or whitespace-only text is dropped, so Error with a blank message leaves
        // Messages empty.
        if( !String.IsNullOrWhiteSpace( message ) )
        {
          m_messages.Add( message );
        }
      }

      public Process Process
      {
        get
        {
          return m_process;
        }
      }

      public bool IsError
      {
        get
        {
          return m_isError;
        }
      }

      public List<string> Messages
      {
        get
        {
          return m_messages;
        }
      }

      public Exception Exception
      {
        get
        {
          return m_exception;
        }
      }
    }

    public static ExecuteStatus Execute( ProcessStartInfo startInfo, ActionIfAlreadyRunningType ifAlreadyRunning )
    {
      FileInfo exeFile = new FileInfo( startInfo.FileName );
      // GetProcessesByName expects the name without extension: a FileName of C:\Tools\sync.exe
      // gives "sync".
      string processName = Path.GetFileNameWithoutExtension( exeFile.Name );

      if( !exeFile.Exists )
      {
        return ExecuteStatus.Error( null, String.Format( "Executable '{0}' does not exist.", exeFile.FullName ) );
      }

      if( ifAlreadyRunning != ActionIfAlreadyRunningType.LaunchNewProcess )
      {
        // Every running process with that name is visited; ShutdownExistingProcess kills each one
        // and then goes on to launch, while AbortLaunch returns at the first match without
        // starting anything.
        foreach( Process runningProc in Process.GetProcessesByName( processName ) )
        {
          switch( ifAlreadyRunning )
          {
            case ActionIfAlreadyRunningType.ShutdownExistingProcess:
              SafeShutdown( runningProc );
              break;
            case ActionIfAlreadyRunningType.AbortLaunch:
              return ExecuteStatus.Error( null, "Aborting launch due to existing process: " + runningProc );
          }
        }
      }

      // Exceptions from Process.Start become an Error status carrying the exception, the exe path
      // and the arguments.
      try
      {
        Process p = Process.Start( startInfo );
        return ExecuteStatus.Success( p );
      }
      catch( Exception e )
      {
        return ExecuteStatus.Error( e, String.Format( "Error running process.  Exe='{0}', Args='{1}'.", exeFile.FullName, startInfo.Arguments ) );
      }
    }

    public static ExecuteStatus Execute( IFileInfo exeFile, ActionIfAlreadyRunningType ifAlreadyRunning, params string[] args )
    {
      string exeFileName = exeFile.SimpleName;
      string processName = Path.GetFileNameWithoutExtension( exeFileName );

      if( !exeFile.Exists )
      {
        return ExecuteStatus.Error( null, String.Format( "Executable '{0}' does not exist.", exeFile.FullName ) );
      }

      if( ifAlreadyRunning != ActionIfAlreadyRunningType.LaunchNewProcess )
      {
        foreach( Process runningProc in Process.GetProcessesByName( processName ) )
        {
          switch( ifAlreadyRunning )
          {
            case ActionIfAlreadyRunningType.ShutdownExistingProcess:
              SafeShutdown( runningProc );
              break;
            case ActionIfAlreadyRunningType.AbortLaunch:
              return ExecuteStatus.Error( null, "Aborting launch due to existing process: " + runningProc );
          }
        }
      }

      try
      {
        string argString = ArrayUtility.ToStringList(args, ' ');
        Process p = Process.Start( exeFile.FullName, argString );
        return ExecuteStatus.Success( p );
      }
      catch( Exception e )
      {
        return ExecuteStatus.Error( e, String.Format( "Error running process.  Exe='{0}', Args='{1}'.", exeFile.FullName, args ) );
      }
    }

    /// <summary>
    /// Kills the process and waits up to 2000 ms for it to exit; the launch goes on even if it is
    /// still running by then.
    /// </summary>
    private static void SafeShutdown( Process proc )
    {
      if( proc != null )
      {
        // Any exception, such as from a process that exits between the HasExited check and Kill,
        // is swallowed so one failed shutdown does not stop the launch.
        try
        {
          if( !proc.HasExited )
          {
            proc.Kill();
            proc.WaitForExit(2000);
          }
        }
        catch( Exception )
        {
        }
      }
    }
  }
}
