/*
 * Event data for a change of ownership on a domain object, carrying the object after the change as
 * Revised and the owner it had before as a string.
 */
using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectOwnershipEventArgs : EventArgs
  {
    private readonly IDomainObject m_domainObject;
    private readonly string m_previousOwner;

    public DomainObjectOwnershipEventArgs( IDomainObject domainObject, string previousOwner )
    {
      m_domainObject = domainObject;
      m_previousOwner = previousOwner;
    }

    public IDomainObject Revised
    {
      get { return m_domainObject; }
    }

    public string PreviousOwner
    {
      get { return m_previousOwner; }
    }
  }
}
