/*
 * Checks error reporting for a user who has opted in. The test puts a user id in a throwaway user
 * config, installs it as ApplicationConfig.Instance, and writes the opt-in value under the current
 * user's registry key before attaching the handler. Reports are sent in the background, so the
 * test polls ExceptionReporting.SentReports under its lock, up to 100 times at 50 ms each. The
 * finally block removes the registry value and clears the config instance, both process-wide
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CyvoBex.ErrorReporting;
using CyvoBex.Tests.Commons;
using Microsoft.Win32;
using Nortenia.Commons.Config;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Config;
using SmartAssembly.ReportException;
using Xunit;

namespace CyvoBex.Tests.Storage
{
  public class ErrorReportingTests
  {
    private const string OptInKey = @"HKEY_CURRENT_USER\Software\Nortenia\CyvoBex";

    [Fact]
    public void OptedInUserSendsASilentReportWithinTheHourlyLimitAndTheProgramGoesOn()
    {
      using( var dir = new TempDir() )
      {
        string configFile = Path.Combine( dir.Path, "userConfig.ini" );
        // An empty file gives IniConfigSource something to load and to save the user id into.
        File.WriteAllText( configFile, "" );
        var essentials = new UserEssentialsConfig( new FlatConfigSource( new Nini.Config.IniConfigSource( configFile ) ) );
        // A GUID in the user id and the messages ties each report found in SentReports to this
        // run.
        string userId = Guid.NewGuid().ToString();
        essentials.UserId = userId;
        ApplicationConfig.Instance = new TestConfig { UserEssentialsConfig = essentials };
        Registry.SetValue( OptInKey, "SmartAssemblyReportUsage", "True" );
        // Saved so the test can show the reporter leaves the process exit code alone.
        int exitCode = Environment.ExitCode;
        try
        {
          Assert.True( CyvoBexUnhandledExceptionHandler.AttachApp() );
          var error = new InvalidOperationException( "Map failed to load " + userId );
          var second = new InvalidOperationException( "Map failed again " + userId );
          ErrorReporter.SetIsSilent( error, true );
          ErrorReporter.SetIsSilent( second, true );

          // ContinueAfterError keeps the program running after the report, which the exit-code
          // check confirms.
          var reporter = new ErrorReporter { ContinueAfterError = true };
          reporter.ReportError( error );
          // With no UX settings the limit is one report an hour.
          reporter.ReportError( second );

          string report = null;
          for( int i = 0; i < 100 && report == null; i++, Thread.Sleep( 50 ) )
            lock( ExceptionReporting.SentReports )
              report = ExceptionReporting.SentReports.FirstOrDefault( r => r.Contains( error.Message ) );
          Assert.NotNull( report );
          // The second error is checked only after the first report has been seen, so its absence
          // is not just a report still in transit.
          lock( ExceptionReporting.SentReports )
            Assert.DoesNotContain( ExceptionReporting.SentReports, r => r.Contains( second.Message ) );
          Assert.Contains( "UserId: " + userId, report );
          Assert.Contains( "IsSilentReport: True", report );
          Assert.Equal( exitCode, Environment.ExitCode );

          // An action run through the invoker is reported the same way when it throws.
          var failed = new InvalidOperationException( "Handout failed to open " + userId );
          // The format text and its argument describe the failed action; the thrown exception
          // should still be reported.
          ErrorReportingInvoker.Invoke( () => { throw failed; }, new NullLogHelper(), "Opening handout {0}.", "Map notes" );
          bool reported = false;
          for( int i = 0; i < 100 && !reported; i++, Thread.Sleep( 50 ) )
            lock( ExceptionReporting.SentReports )
              reported = ExceptionReporting.SentReports.Any( r => r.Contains( failed.Message ) );
          Assert.True( reported );
        }
        finally
        {
          // Passing false to DeleteValue means it does not throw if the value is already gone.
          using( var key = Registry.CurrentUser.OpenSubKey( @"Software\Nortenia\CyvoBex", true ) )
            key.DeleteValue( "SmartAssemblyReportUsage", false );
          ApplicationConfig.Instance = null;
        }
      }
    }
  }
}
