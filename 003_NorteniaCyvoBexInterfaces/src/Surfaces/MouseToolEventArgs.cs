/*
 * Carries a mouse event for surface tools in two coordinate forms: the raw client point and that
 * point normalized by the surface view's viewport. The screen position is worked out on demand
 * from the raw point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public class MouseToolEventArgs : EventArgs
  {
    private readonly MouseButtons m_mouseButton;
    private readonly Point m_mouseLocationDenormalizedInClient;
    private readonly Point m_mouseLocationInClient;
    private readonly ISurfaceView m_surfaceView;

    public MouseToolEventArgs(Point mouseLocationInClient, MouseButtons mouseButton, ISurfaceView surfaceView)
    {
      m_mouseButton = mouseButton;
      m_surfaceView = surfaceView;
      m_mouseLocationDenormalizedInClient = mouseLocationInClient;
      // Must follow the assignment of m_surfaceView, because GetNormalizedPoint reads it.
      m_mouseLocationInClient = GetNormalizedPoint( mouseLocationInClient );
    }

    public MouseToolEventArgs( MouseEventArgs args, ISurfaceView surfaceView )
        : this( args.Location, args.Button, surfaceView )
    {
    }

    private Point GetNormalizedPoint( Point pt )
    {
      // Without a view or viewport the point passes through unchanged, so both client locations
      // are equal.
      if( null != m_surfaceView && null != m_surfaceView.Viewport )
      {
        return m_surfaceView.Viewport.NormalizePoint( pt );
      }
      else return pt;
    }

    public ISurfaceView SurfaceView
    {
      get { return m_surfaceView; }
    }

    public Point MouseLocationNormalizedInClient
    {
      get { return m_mouseLocationInClient; }
    }

    public Point MouseLocationDenormalizedInClient
    {
      get { return m_mouseLocationDenormalizedInClient; }
    }

    public Point MouseLocationOnScreen
    {
      // Needs a non-null surface view; the conversion starts from the raw point, not the
      // normalized one.
      get { return m_surfaceView.PointToScreen(m_mouseLocationDenormalizedInClient); }
    }

    public MouseButtons Button
    {
      get { return m_mouseButton; }
    }
  }
}
