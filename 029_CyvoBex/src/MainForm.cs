using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CyvoBex.UICommon;
using Nortenia.WinControls.DevExpressExtensions;

namespace CyvoBex
{
  /// <summary>
  /// The main window: the project's ribbon form with its ribbon, the surface the modules present
  /// the game on, and a bottom strip for the dice tools.
  /// </summary>
  public class MainForm : RFRibbonForm, IMDIManager, IGamePresentation
  {
    private readonly RibbonControl m_ribbon = new RibbonControl();
    private readonly Panel m_diceStrip = new Panel { Dock = DockStyle.Bottom, Height = 96 };
    private readonly Label m_status = new Label { Dock = DockStyle.Bottom, Height = 20 };

    public MainForm( string title )
    {
      Text = title;
      Size = new Size( 1024, 720 );
      Controls.Add( m_diceStrip );
      Controls.Add( m_status );
      Controls.Add( m_ribbon );
    }

    public RibbonControl Ribbon
    {
      get { return m_ribbon; }
    }

    public Panel DiceStrip
    {
      get { return m_diceStrip; }
    }

    public void ShowStatus( string text )
    {
      m_status.Text = text;
    }
  }
}
