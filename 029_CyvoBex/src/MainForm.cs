using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.WinControls.DevExpressExtensions;

namespace CyvoBex
{
  /// <summary>
  /// The main window: the project's ribbon form with its ribbon, a bottom strip for the dice tools
  /// and a status line.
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

    /// <summary>
    /// A ribbon page holding one gallery of the given objects, after the commands given.
    /// </summary>
    public IDomainObjectGallery AddGallery( string caption, CyvoBexObjectTypeEnum itemType, params BarItem[] commands )
    {
      RibbonGalleryBarItem galleryItem = GalleryUtility.CreateResourceGallery( "gallery_" + caption, caption, -1, 8, 48, 150, null );
      RibbonPageGroup group = new RibbonPageGroup { Text = caption, ShowCaptionButton = false };
      BarItem[] items = commands.Concat( new BarItem[] { galleryItem } ).ToArray();
      group.ItemLinks.AddRange( items );
      m_ribbon.Items.AddRange( items );
      RibbonPage page = new RibbonPage( caption );
      page.Groups.AddRange( new[] { group } );
      m_ribbon.Pages.Add( page );
      return new DomainObjectGallery( m_ribbon, galleryItem, itemType );
    }
  }
}
