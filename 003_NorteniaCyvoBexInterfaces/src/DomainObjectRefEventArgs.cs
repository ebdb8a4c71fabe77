/*
 * Event data carrying a single domain object reference, exposed as Ref and fixed at construction.
 */
using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectRefEventArgs : EventArgs
  {
    private readonly DomainObjectRef m_domainObjectRef;

    public DomainObjectRefEventArgs( DomainObjectRef domainObjectRef )
    {
      m_domainObjectRef = domainObjectRef;
    }

    public DomainObjectRef Ref
    {
      get { return m_domainObjectRef; }
    }
  }
}
