/*
 * Records an error as a code, a message, a local timestamp and an optional serializable snapshot
 * of an exception chain. ExceptionInfo copies the class name, message and stack trace, recursing
 * into inner exceptions up to a fixed depth and flagging a cut chain. ErrorInfo.ToString joins
 * these into one text, which NorteniaApplicationException uses as its message.
 */
using System;
using System.Text;

namespace Nortenia.CommonInterfaces.EventHandling
{
  [Serializable]
  public class ErrorInfo
  {
    public ErrorInfo(int errorCode, string message)
      : this(errorCode, message, null)
    {
    }

    public ErrorInfo(int errorCode, string message, Exception ex)
    {
      m_errorCode = errorCode;
      m_message = message;
      m_exceptionInfo = (null == ex) ? null : new ExceptionInfo(ex);
      // Local time at construction, not the time the exception was thrown.
      m_dateTime = DateTime.Now;
    }

    public override string ToString()
    {
      string info = (null == m_exceptionInfo) ? string.Empty : ": " + m_exceptionInfo.ToString();
      // For example, code 42, message "Failed" and no exception give "42 - Failed"; with an
      // exception, ": " and the chain text follow.
      return string.Format("{0:d} - {1}{2}", m_errorCode, m_message, info);
    }

    public string Message
    {
      get { return m_message; }
    }

    public DateTime DateTime
    {
      get { return m_dateTime; }
    }

    public int ErrorCode
    {
      get { return m_errorCode; }
    }

    public ExceptionInfo ExceptionInfo
    {
      get { return m_exceptionInfo; }
    }

    private readonly int m_errorCode;
    private readonly string m_message;
    private readonly DateTime m_dateTime;
    private readonly ExceptionInfo m_exceptionInfo;
  }

  [Serializable]
  public class ExceptionInfo
  {
    public ExceptionInfo(Exception ex)
      : this(ex, 0)
    {
    }

    /// <summary>
    /// An exact TargetInvocationException is replaced by its inner exception, one level only, so
    /// the recorded class is what the invoked method threw.
    /// </summary>
    private ExceptionInfo(Exception ex, int chainLength)
    {
      // Unravel target invocation excetions
      if (ex.GetType().Equals(typeof(System.Reflection.TargetInvocationException)))
      {
        ex = ((System.Reflection.TargetInvocationException)ex).InnerException;
      }

      chainLength++;
      m_message = ex.Message;
      m_stackTrace = ex.StackTrace;
      m_className = ex.GetType().FullName;
      if (null != ex.InnerException)
      {
        // The top exception gets chainLength 1, its inner one 2, the next 3. At 3 the test fails,
        // so at most three levels are kept, and the third is flagged truncated if a fourth exists.
        if (chainLength < MAX_CHAIN_LENGTH)
        {
          m_innerException = new ExceptionInfo(ex.InnerException, chainLength);
        }
        else
        {
          m_isChainTruncated = true;
        }
      }
    }

    private const int MAX_CHAIN_LENGTH = 3;

    /// <summary>
    /// Nested levels are appended recursively after this level's stack trace, each with its own
    /// truncation line.
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine(m_className);
      sb.AppendLine(m_message);
      sb.AppendLine(m_stackTrace);
      if (null != m_innerException)
      {
        sb.AppendLine(m_innerException.ToString());
      }
      if (m_isChainTruncated)
      {
        sb.AppendLine("Truncated.");
      }
      return sb.ToString();
    }
    
    public string Message
    {
      get { return m_message; }
    }

    public string StackTrace
    {
      get { return m_stackTrace; }
    }

    public string ClassName
    {
      get { return m_className; }
    }

    public ExceptionInfo InnerException
    {
      get { return m_innerException; }
    }

    public bool IsChainTruncated
    {
      get { return m_isChainTruncated; }
    }

    private string m_message;
    private string m_stackTrace;
    private string m_className;
    private ExceptionInfo m_innerException;
    private bool m_isChainTruncated = false;
  }
}
