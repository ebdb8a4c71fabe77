/*
 * Signals a failure to load a database provider assembly, carrying its provider error code and a
 * message formatted from format and args.
 */
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
    public class CannotLoadDbProviderException : NorteniaApplicationException
    {
        public CannotLoadDbProviderException( string format, params object[] args )
            : base( CyvoBexDAOError.ProviderError.CANNOT_LOAD_PROVIDER_ASSEMBLY, string.Format( format, args ) )
        {
        }
    }
}
