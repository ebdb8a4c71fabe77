/*
 * Hosts a single borderless, read-only RichTextBox docked to fill the tile; each setter replaces
 * everything the tile shows.
 */
using System.Windows.Forms;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// One read-only tile of a ContentListBox, showing plain text or rich text (RTF).
  /// </summary>
  public class ContentTile : UserControl
  {
    private readonly RichTextBox m_text = new RichTextBox
                                            {
                                              Dock = DockStyle.Fill,
                                              ReadOnly = true,
                                              BorderStyle = BorderStyle.None
                                            };

    public ContentTile()
    {
      Controls.Add( m_text );
    }

    public void SetPlainText( string text )
    {
      m_text.Text = text;
    }

    public void SetRichText( string rtf )
    {
      // Replaces text and formatting together; RichTextBox throws on a string that is not valid
      // RTF.
      m_text.Rtf = rtf;
    }
  }
}
