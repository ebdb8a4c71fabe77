/*
 * A DockManager that creates RFDockPanel panels and one lazily built RFDockLayoutManager, whose
 * caption hover helper decides when panel captions may show. A caption is hidden when the panel is
 * an RFDockPanel with CanShowCaption off, or when the shared DockLayoutSettings has IsLayoutLocked
 * set; otherwise the base rule applies.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class DockLayoutSettings
  {
    public DockLayoutSettings(bool isLayoutLocked)
    {
      IsLayoutLocked = isLayoutLocked;
    }

    public bool IsLayoutLocked { get; set; }
  }

  public class RFDockManager : DockManager
  {
    class RFDockLayoutManager : DockLayoutManager
    {
      private DockLayoutSettings m_layoutSettings = new DockLayoutSettings(false);

      public RFDockLayoutManager(DockManager dockManager)
          : base(dockManager)
      {
      }

      protected override CaptionMouseHoverHelper CreateCaptionMouseHoverHelper()
      {
        // The helper keeps the settings object that is current when it is created. Changing
        // IsLayoutLocked on that object takes effect, while a later LayoutSettings assignment
        // reaches only helpers created after it.
        return new RFCaptionMouseHoverHelper(this, m_layoutSettings);
      }

      public DockLayoutSettings LayoutSettings
      {
        get { return m_layoutSettings; }
        set { m_layoutSettings = value; }
      }
    }

    class RFCaptionMouseHoverHelper : CaptionMouseHoverHelper
    {
      private readonly DockLayoutSettings m_layoutSettings;

      public RFCaptionMouseHoverHelper(DockLayoutManager manager, DockLayoutSettings layoutSettings)
        : base(manager)
      {
        m_layoutSettings = layoutSettings;
      }

      public override bool CanShowCaption(DockPanel panel)
      {
        if (panel is RFDockPanel && !((RFDockPanel)panel).CanShowCaption)
        {
          return false;
        }
        else if (null == m_layoutSettings)
        {
          return base.CanShowCaption(panel);
        }
        // For example, a locked layout returns false even when the base helper would show the
        // caption.
        return !m_layoutSettings.IsLayoutLocked && base.CanShowCaption(panel);
      }
    }


    protected override DockPanel CreateDockPanel(DevExpress.XtraBars.Docking.DockingStyle dock, bool createControlContainer)
    {
      return new RFDockPanel(createControlContainer, dock, this);
    }

    protected override DevExpress.XtraBars.Docking.Helpers.DockLayoutManager CreateLayoutManager()
    {
      return GetLayoutManager();
    }

    private RFDockLayoutManager GetLayoutManager()
    {
      // CreateLayoutManager and LayoutSettings both go through here, so they share one instance
      // whichever is reached first.
      return m_layoutMgr ?? (m_layoutMgr = new RFDockLayoutManager(this));
    }

    public DockLayoutSettings LayoutSettings
    {
      get { return GetLayoutManager().LayoutSettings; }
      set { GetLayoutManager().LayoutSettings = value; }
    }

    private RFDockLayoutManager m_layoutMgr;
  }
}
