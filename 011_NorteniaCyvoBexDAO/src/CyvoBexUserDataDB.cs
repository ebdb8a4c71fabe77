/*
 * Creates the user data database the first time by running the SqlResources creation script over a
 * connection from the broker; existing files are left untouched. UpdateIfNecessary returns false
 * without opening a connection.
 */
using System;
using System.Data;
using Nortenia.Commons.IO;
using Nortenia.Commons.Persist;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.DAO
{
  public static class CyvoBexUserDataDB
  {
    private static readonly LogHelper Logger = new LogHelper( "Nortenia.CyvoBex.DAO.CyvoBexUserDataDB" );
    private const int CurrentSchemaVersion = 1;
    private const bool CurrentSchemaIsIncremental = false;

    /// <summary>
    /// datasource is checked as a file path with System.IO.File, so it must name the database file.
    /// Returns true only when the file was absent and the script ran, and false when the file
    /// already exists; exceptions propagate to the caller.
    /// </summary>
    public static bool CreateIfNecessary( IDatabaseConnectionBroker connectionBroker, string datasource )
    {
      try
      {
        if( !System.IO.File.Exists( datasource ) )
        {
          using( IDbConnection conn = connectionBroker.OpenConnection( datasource ) )
          {
            using( IDbCommand cmd = conn.CreateCommand() )
            {
              cmd.CommandText = SqlResources.CreateCyvoBexUserDataDB;
              cmd.ExecuteNonQuery();
            }
          }
          return true;
        }
      }
      catch( Exception )
      {
        throw;
      }
      return false;
    }

    public static bool UpdateIfNecessary( IDatabaseConnectionBroker connectionBroker, string datasource )
    {
      //Update Stub
      return false;
    }
  }
}
