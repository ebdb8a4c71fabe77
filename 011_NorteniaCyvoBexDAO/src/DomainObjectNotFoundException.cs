/*
 * Signals a lookup that found nothing; the message reads like: Game, "42" was not found, and
 * ObjectId keeps the id.
 */
using System;

namespace Nortenia.CyvoBex.DAO
{
  public class DomainObjectNotFoundException : ApplicationException
  {
    private string m_id;

    public DomainObjectNotFoundException(string objectDesc, string id)
      : base(string.Format("{0}, \"{1}\" was not found.", objectDesc, id))
    {
      m_id = id;
    }

    public string ObjectId
    {
      get { return m_id; }
    }
  }
}
