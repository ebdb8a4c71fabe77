/*
 * Event data for a domain object reference dropped at a point, exposing the point whole and as
 * separate X and Y coordinates read from it.
 */
using System;
using System.Drawing;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Interfaces
{
  public class DomainObjectDroppedEventArgs : EventArgs
  {
    private readonly DomainObjectRef m_domainObjectRef;
    private readonly Point m_dropPoint;

    public DomainObjectDroppedEventArgs( DomainObjectRef domainObjectRef, Point dropPoint)
    {
      m_domainObjectRef = domainObjectRef;
      m_dropPoint = dropPoint;
    }

    public DomainObjectRef DomainObjectRef
    {
      get { return m_domainObjectRef; }
    }

    public int X { get { return m_dropPoint.X; } }
    public int Y { get { return m_dropPoint.Y; } }
    public Point DropPoint { get { return m_dropPoint; } }
  }
}
