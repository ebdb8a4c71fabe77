/*
 * Declares a source that returns the current time as a DateTime.
 */
using System;

namespace Nortenia.Commons.Util
{
    public interface ITimeProvider
    {
        DateTime Now();
    }
}
