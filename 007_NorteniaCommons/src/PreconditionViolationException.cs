/*
 * An exception that carries the fixed error code CommonsError.Util.PRECONDITION_VIOLATION
 * (101003), with an optional inner cause.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons
{
    public class PreconditionViolationException : NorteniaApplicationException
    {
        public PreconditionViolationException(String msg) : base(CommonsError.Util.PRECONDITION_VIOLATION, msg) { }
        public PreconditionViolationException(String msg, Exception innerException) 
                : base(CommonsError.Util.PRECONDITION_VIOLATION, msg, innerException) { }
    }
}
