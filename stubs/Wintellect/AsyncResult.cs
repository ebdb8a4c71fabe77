// Stand-in for the Wintellect Power Threading library's AsyncResult<TResult> (the IAsyncResult
// implementation the messaging layer derives from): only the members this project calls.
using System;
using System.Threading;

namespace Wintellect.Threading.AsyncProgModel
{
  public class AsyncResult<TResult> : IAsyncResult
  {
    readonly AsyncCallback m_asyncCallback;
    readonly object m_asyncState;
    readonly object m_lock = new object();
    ManualResetEvent m_waitHandle;
    volatile bool m_isCompleted;
    bool m_completedSynchronously;
    TResult m_result;

    public AsyncResult(AsyncCallback asyncCallback, object state)
    {
      m_asyncCallback = asyncCallback;
      m_asyncState = state;
    }

    public object AsyncState { get { return m_asyncState; } }

    public bool CompletedSynchronously { get { return m_completedSynchronously; } }

    public bool IsCompleted { get { return m_isCompleted; } }

    public WaitHandle AsyncWaitHandle
    {
      get
      {
        lock (m_lock)
        {
          if (m_waitHandle == null)
            m_waitHandle = new ManualResetEvent(m_isCompleted);
          return m_waitHandle;
        }
      }
    }

    /// <summary>Stores the result, releases waiters and calls the callback; completes only once.</summary>
    public void SetAsCompleted(TResult result, bool completedSynchronously)
    {
      lock (m_lock)
      {
        if (m_isCompleted)
          throw new InvalidOperationException("The operation has already completed.");
        m_result = result;
        m_completedSynchronously = completedSynchronously;
        m_isCompleted = true;
        if (m_waitHandle != null)
          m_waitHandle.Set();
      }
      if (m_asyncCallback != null)
        m_asyncCallback(this);
    }

    /// <summary>Waits for completion and returns the result.</summary>
    public TResult EndInvoke()
    {
      if (!m_isCompleted)
        AsyncWaitHandle.WaitOne();
      return m_result;
    }
  }
}
