/*
 * Holds a foreground colour and a border thickness and makes pens and brushes from them; the
 * caller owns and must dispose each one. Changes to ForeColor are announced through
 * ForeColorChanged.
 */
using System;
using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.WinControls
{
  public class PaintOptions
  {
    #region Public API
    public event EventHandler ForeColorChanged; 

    public Color ForeColor
    {
      get
      {
        return m_foreColor;
      }
      set
      {
        lock( m_foreColorLock )
        {
          // A handler that sets ForeColor again on the same thread gets past the lock, which is
          // re-entrant, and is then turned away by this flag, so that nested value is dropped. The
          // event is raised even when the colour is unchanged.
          if ( !m_changing )
          {
            m_changing = true;
            m_foreColor = value;
            try
            {
              if ( null != ForeColorChanged )
              {
                ForeColorChanged( this, EventArgs.Empty );
              }
            }
            finally
            {
              m_changing = false;
            }
          }
        }
      }
    }
    #endregion
    
    #region Private Variables
    private Color m_foreColor = Color.Black;
    private int m_borderThickness = 1;
    
    private bool m_changing = false;
    private object m_foreColorLock = new object();
    #endregion
    
    #region Brushes/Pens
    public Pen CreatePen()
    {
      return CreatePen( m_foreColor );
    }
    
    public Pen CreatePen( Color foreColor )
    {
      return new Pen( foreColor, m_borderThickness );
    }

    public Brush CreateBrush()
    {
      return CreateBrush( m_foreColor );
    }

    public Brush CreateBrush( Color baseColor )
    {
      return new SolidBrush( HighlightColor.FromBase( baseColor, 40 ) );
    }
    #endregion
  }
}
