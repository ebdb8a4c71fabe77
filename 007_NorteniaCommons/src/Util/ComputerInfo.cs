/*
 * Derives a computer identifier from the motherboard serial number reported by a WMI
 * Win32_BaseBoard query and keeps it in a static cache after the first success. UniqueId throws
 * when the query does not return exactly one board or the serial number is absent. TryUniqueId
 * turns any such exception into a logged failure, a null id and a false result.
 */
using System;
using System.Collections;
using System.Management;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Utility object to get information about computer.
    /// </summary>
    /// <remarks>
    /// How it works: http://technet.microsoft.com/en-us/library/cc731914.aspx
    /// Multiple approaches are as follows: http://www.codeproject.com/Articles/17973/How-To-Get-Hardware-Information-CPU-ID-HDD-Serial
    /// Decided to use WMI to do this for now. Easier than P/Invoke and does the job
    /// 
    /// There is a potential performance issue with these calls so its probably best that it is not
    /// called terribly frequently.
    /// </remarks>
    public static class ComputerInfo
    {
        public static string UniqueId
        {
            get
            {
                // The type-wide lock makes concurrent first callers run the query once; a failed
                // attempt leaves the cache null, so the next call queries again.
                lock ( typeof( ComputerInfo ) )
                {
                    if ( c_computerId == null )
                    {
                        // Three properties are requested, but only SerialNumber is read below.
                        var q = new SelectQuery( "Win32_BaseBoard", null,
                                                 new[] { "Manufacturer", "Product", "SerialNumber" } );
                        var searcher = new ManagementObjectSearcher( q );
                        ManagementObjectCollection mobs = searcher.Get();
                        // Zero boards or several boards both fail, with the received count in the
                        // message.
                        if ( mobs.Count != 1 )
                        {
                            throw new InvariantViolationException(
                                string.Format( "Must receive exactly 1 value for system serial number.  Received {0:d}.",
                                               mobs.Count ) );
                        }

                        // The collection has exactly one item at this point, so a single MoveNext
                        // reaches it.
                        IEnumerator e = mobs.GetEnumerator();
                        e.MoveNext();
                        var mob = e.Current as ManagementObject;

                        if ( mob == null )
                        {
                            throw new NorteniaApplicationException(
                                CommonsError.Util.UNABLE_TO_GENERATE_COMPUTER_ID, "Could not retrieve management object." );
                        }

                        object serialNumber = mob[ "SerialNumber" ];
                        if ( serialNumber == null )
                        {
                            throw new NorteniaApplicationException(
                                CommonsError.Util.UNABLE_TO_GENERATE_COMPUTER_ID,
                                "Unable to access system serial number."
                                );
                        }

                        c_computerId = serialNumber.ToString();
                    }
                    return c_computerId;
                }
            }
        }

        public static bool TryUniqueId( out string id )
        {
            try
            {
                // Any exception from UniqueId is caught, including the invariant and application
                // exceptions above.
                id = UniqueId;
                return true;
            }
            catch ( Exception ex )
            {
                id = null;
                m_logger.LogErrorFormat( ex, "Unable to derive computer identifier: \"{0}\"", ex.Message, ex );
                return false;
            }
        }

        /// <summary>
        /// Stays null until a serial number has been read successfully.
        /// </summary>
        private static string c_computerId = null;
        private static readonly ILogHelper m_logger = new LogHelper( "Nortenia.Commons.Util.ComputerInfo" );
    }
}
