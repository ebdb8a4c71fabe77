/*
 * Application exception built around an ErrorInfo; its Message is ErrorInfo.ToString(), so the
 * code, the text and any captured exception chain all show there.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CommonInterfaces
{
  [Serializable]
  public class NorteniaApplicationException : ApplicationException
  {
    public NorteniaApplicationException(int errorCode, string internalMessage)
      : this(errorCode, internalMessage, null)
    {
    }

    /// <summary>
    /// The inner exception is kept only as an ExceptionInfo snapshot inside ErrorInfo. It is not
    /// passed to the base, so this exception's InnerException stays null.
    /// </summary>
    public NorteniaApplicationException(int errorCode, string internalMessage, Exception innerException)
      : this(new ErrorInfo(errorCode, internalMessage, innerException))
    {
    }

    protected NorteniaApplicationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
    }

    public NorteniaApplicationException(ErrorInfo errorInfo)
      : base(errorInfo.ToString())
    {
      m_errorInfo = errorInfo;
    }

    public ErrorInfo ErrorInfo
    {
      get { return m_errorInfo; }
    }

    public int ErrorCode
    {
      get { return m_errorInfo.ErrorCode; }
    }

    private readonly ErrorInfo m_errorInfo;
  }
}
