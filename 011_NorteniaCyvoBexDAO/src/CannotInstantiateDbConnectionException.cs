/*
 * Signals a failure to create a database connection object, carrying its provider error code, a
 * message formatted from format and args, and the cause.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
    public class CannotInstantiateDbConnectionException : NorteniaApplicationException
    {
        public CannotInstantiateDbConnectionException( Exception ex, string format, params object[] args )
            : base( CyvoBexDAOError.ProviderError.CANNOT_INSTANTIATE_CONNECTION_CLASS, string.Format( format, args ), ex )
        {
        }
    }
}
