/*
 * Implements IThreadingOps by blocking the calling thread with Thread.Sleep for the given span.
 */
using System;
using System.Threading;

namespace Nortenia.Commons.Threading
{
    public class SystemThreadingOps : IThreadingOps
    {
        public void Sleep(TimeSpan timeToSleep)
        {
            Thread.Sleep(timeToSleep);
        }       
    }
}
