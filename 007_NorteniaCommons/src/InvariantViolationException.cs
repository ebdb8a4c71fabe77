/*
 * An exception that carries the fixed error code CommonsError.Util.INVARIANT_VIOLATION (101001),
 * with an optional inner cause.
 */
using System;

namespace Nortenia.Commons
{
    public class InvariantViolationException : CommonInterfaces.NorteniaApplicationException
    {
        public InvariantViolationException(string msg) : base(CommonsError.Util.INVARIANT_VIOLATION, msg) { }
        public InvariantViolationException(string msg, Exception innerException) 
                : base(CommonsError.Util.INVARIANT_VIOLATION, msg, innerException) { }
    }
}
