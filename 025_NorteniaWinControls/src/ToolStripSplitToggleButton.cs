/*
 * Adds a checked state to a split button, shown as a one-pixel frame around the button part and
 * repainted whenever Checked is set.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Nortenia.WinControls
{
  public class ToolStripSplitToggleButton :
    ToolStripSplitButton, Checkable
  {
    private bool isChecked = false;

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      
      // paint anything additional
      if ( isChecked )
      {
        // Width and height are reduced by one because DrawRectangle covers one pixel more than its
        // size.
        Rectangle rect = new Rectangle(ButtonBounds.X, ButtonBounds.Y, ButtonBounds.Width - 1, ButtonBounds.Height - 1);
        e.Graphics.DrawRectangle(SystemPens.ControlText, rect );
      }
    }

    #region Checkable Members
    public bool Checked
    {
      get
      {
        return isChecked;
      }
      set
      {
        isChecked = value;
        this.Invalidate();
      }
    }

    #endregion
  }
}
