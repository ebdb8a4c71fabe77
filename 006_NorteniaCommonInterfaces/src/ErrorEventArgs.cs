/*
 * Immutable event payload holding a message, a numeric code and an optional exception;
 * HasException tells whether one was given.
 */
using System;

namespace Nortenia.CommonInterfaces
{
  public class ErrorEventArgs : EventArgs
  {
    private readonly string m_message;
    private readonly int m_errorCode;
    private readonly Exception m_exception;

    /// <summary>
    /// The exception is left null here, so HasException is false.
    /// </summary>
    public ErrorEventArgs(string message, int errorCode)
      : this(message, errorCode, null)
    {
    }

    public ErrorEventArgs(string message, int errorCode, Exception exception)
    {
      m_message = message;
      m_errorCode = errorCode;
      m_exception = exception;
    }

    public string Message
    {
      get { return m_message; }
    }

    public int ErrorCode
    {
      get { return m_errorCode; }
    }

    public bool HasException
    {
      get { return null != m_exception; }
    }

    public Exception Exception
    {
      get { return m_exception; }
    }
  }
}
