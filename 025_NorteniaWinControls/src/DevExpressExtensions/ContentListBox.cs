/*
 * Stacks ContentTile controls, filled with plain or RTF text, in a docked FlowLayoutPanel. Setting
 * TileSize resizes only the tiles already added. The Add methods do not apply TileSize, so a tile
 * added later keeps its own default size.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public partial class ContentListBox : DevExpress.XtraEditors.XtraUserControl
  {
    private System.Drawing.Size m_tileSize;
    
    public ContentListBox()
    {
      InitializeComponent();
    }

    public System.Drawing.Size TileSize
    {
      get
      {
        return m_tileSize;
      }
      set
      {
        m_tileSize = value;
        ResizeTiles(value);
      }
    }

    private void ResizeTiles(Size newSize)
    {
      foreach (var control in flowLayoutPanel1.Controls)
      {
        var contentTile = control as ContentTile;
        // Controls other than ContentTile in the panel are skipped and keep their size.
        if(null == contentTile)
        {
          continue;
        }
        contentTile.Size = newSize;
      }
    }

    public void AddPlainText(string text)
    {
      var tile = new ContentTile();
      tile.SetPlainText(text);
      flowLayoutPanel1.Controls.Add(tile);
    }

    public void AddRichText(string rtfText)
    {
      var tile = new ContentTile();
      tile.SetRichText(rtfText);
      flowLayoutPanel1.Controls.Add(tile);
    }
  }

}
