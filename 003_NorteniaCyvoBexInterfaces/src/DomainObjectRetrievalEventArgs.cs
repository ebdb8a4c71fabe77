/*
 * Event data for a successful retrieval, carrying the retrieved domain object, fixed at
 * construction.
 */
using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectRetrievalEventArgs : EventArgs
  {
    private readonly IDomainObject m_domainObject;

    public DomainObjectRetrievalEventArgs(IDomainObject domainObject)
    {
      m_domainObject = domainObject;
    }

    public IDomainObject DomainObject
    {
      get { return m_domainObject; }
    }
  }
}
