/*
 * Returns a DbConnection for the given data source string.
 */
using System.Data.Common;

namespace Nortenia.CyvoBex.DAO
{
  public interface IDatabaseConnectionBroker
  {
    DbConnection OpenConnection( string dataSource );
  }
}
