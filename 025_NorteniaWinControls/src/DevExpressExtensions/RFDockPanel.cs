/*
 * A DockPanel with a caption flag that the dock manager's hover helper reads. A double-click
 * toggles a floating panel on a non-primary screen between filling that screen's working area and
 * its saved bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class RFDockPanel : DockPanel
  {
    private Rectangle m_restoreRectangle;
    private bool m_isMaximized;

    public RFDockPanel(bool createBaseContainer, DevExpress.XtraBars.Docking.DockingStyle dock, DevExpress.XtraBars.Docking.DockManager dockManager)
        : base(createBaseContainer, dock, dockManager)
    {
      CanShowCaption = true;
    }

    public RFDockPanel()
    {
      CanShowCaption = true;
    }

    public bool CanShowCaption { get; set; }

    protected override void OnDoubleClick(EventArgs e)
    {
      Screen screen = Screen.FromControl(this);
      if (DockingStyle.Float == Dock && !screen.Primary)
      {
        if (m_isMaximized)
        {
          Location = m_restoreRectangle.Location;
          Size = m_restoreRectangle.Size;
          m_isMaximized = false;
        }
        else
        {
          // The bounds are saved before resizing so the next double-click can restore them.
          m_restoreRectangle = Bounds;
          Location = screen.WorkingArea.Location;
          Size = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
          m_isMaximized = true;
        }
      }
    }
  }
}
