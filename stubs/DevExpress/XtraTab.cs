// Stand-in for the DevExpress.XtraTab types (tab control and pages), written from the callers in
// this project: a plain TabControl/TabPage with appearance, header position and tool tip.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
  public enum TabHeaderLocation { Top, Bottom }

  public class PageAppearance
  {
    private readonly AppearanceObject m_pageClient = new AppearanceObject();

    public AppearanceObject PageClient { get { return m_pageClient; } }
  }

  public class XtraTabControl : TabControl, ISupportInitialize
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();
    private TabHeaderLocation m_headerLocation;

    public XtraTabControl()
    {
      ShowToolTips = true;
      m_appearance.Changed += ( s, e ) => m_appearance.ApplyTo( this );
    }

    public new AppearanceObject Appearance { get { return m_appearance; } }
    /// <summary>
    /// BorderStyle and BorderStylePage are only stored here and change nothing drawn, unlike
    /// DevExpress, which draws the tab control and page borders with them.
    /// </summary>
    public BorderStyles BorderStyle { get; set; }
    public BorderStyles BorderStylePage { get; set; }

    public TabHeaderLocation HeaderLocation
    {
      get { return m_headerLocation; }
      set
      {
        m_headerLocation = value;
        Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
      }
    }

    public XtraTabPage SelectedTabPage
    {
      get { return SelectedTab as XtraTabPage; }
      set { SelectedTab = value; }
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public class XtraTabPage : TabPage
  {
    private readonly PageAppearance m_appearance = new PageAppearance();
    private SuperToolTip m_superTip;

    public XtraTabPage()
    {
      m_appearance.PageClient.Changed += ( s, e ) =>
        {
          UseVisualStyleBackColor = false;
          m_appearance.PageClient.ApplyTo( this );
        };
    }

    public PageAppearance Appearance { get { return m_appearance; } }

    public SuperToolTip SuperTip
    {
      get { return m_superTip; }
      set
      {
        m_superTip = value;
        ToolTipText = null == value ? null : value.ToText();
      }
    }
  }
}
