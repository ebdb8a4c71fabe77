/*
 * Event data for a failed retrieval, pairing the reference of the requested domain object with the
 * ErrorInfo that describes the failure; both are fixed at construction.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectRetrievalErrorEventArgs : EventArgs
  {
    private readonly DomainObjectRef m_domainObjectRef;
    private readonly ErrorInfo m_errorInfo;

    public DomainObjectRetrievalErrorEventArgs( DomainObjectRef domainObjectRef, ErrorInfo errorInfo )
    {
      m_domainObjectRef = domainObjectRef;
      m_errorInfo = errorInfo;
    }

    public DomainObjectRef DomainObjectRef
    {
      get { return m_domainObjectRef; }
    }

    public ErrorInfo ErrorInfo
    {
      get { return m_errorInfo; }
    }
  }
}
