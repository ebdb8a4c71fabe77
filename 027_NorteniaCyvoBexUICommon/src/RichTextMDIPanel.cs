using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Config;
using WinControlsResources = Nortenia.WinControls.Properties.Resources;

namespace Nortenia.CyvoBex.UICommon
{
  /// <summary>
  /// A set of rich text documents, one tab each (a character's notes). It records which pages
  /// were added or edited since they were loaded and hands those out as ContentChanges. The
  /// layout file keeps the editors' zoom.
  /// </summary>
  public class RichTextMDIPanel : UserControl
  {
    private readonly TabControl m_tabControl;
    private readonly ToolStripButton m_newPageButton;
    private bool m_readOnly;
    private float m_zoomFactor = 1f;

    /// <summary>
    /// Raised when the user edits a page.
    /// </summary>
    public event EventHandler ContentsChanged;

    public RichTextMDIPanel()
    {
      m_tabControl = new TabControl { Dock = DockStyle.Fill };
      m_newPageButton = new ToolStripButton( "New Page" );
      m_newPageButton.Click += ( sender, e ) => m_tabControl.SelectedTab = AddPage( Guid.NewGuid().ToString(), NewPageTitle(), true );
      // Added through Items, which gives the button its owner, so the strip draws it.
      var toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
      toolStrip.Items.Add( m_newPageButton );

      Controls.Add( m_tabControl );
      Controls.Add( toolStrip );
    }

    public bool ReadOnly
    {
      set
      {
        m_readOnly = value;
        m_newPageButton.Enabled = !value;
        foreach( var page in Pages )
        {
          page.Editor.ReadOnly = value;
        }
      }
    }

    /// <summary>
    /// Adds a page holding existing content: RTF is loaded as such, any other type as plain text.
    /// </summary>
    public void NewRichTextPage( string id, string title, ContentValue content )
    {
      var page = AddPage( id, title, false );
      page.Suspended = true;
      string text = content.Content.OriginalValueAsString;
      if( content.ContentType == ContentType.TextRtf )
      {
        page.Editor.Rtf = text;
      }
      else
      {
        page.Editor.Text = text;
      }
      page.Suspended = false;
    }

    /// <summary>
    /// Adds an empty new page; it counts as a change only once something is typed in it.
    /// </summary>
    public void NewRichTextPage()
    {
      AddPage( Guid.NewGuid().ToString(), NewPageTitle(), true );
    }

    /// <summary>
    /// New pages that were written in and loaded pages that were edited, as RTF. When one of them
    /// is larger than the configured warning threshold the user is asked whether to go on, and
    /// e.Cancel is set if not.
    /// </summary>
    public ContentChange[] GetDocumentChanges( CancelEventArgs e )
    {
      var changes = Pages.Where( page => page.IsChanged ).Select( page =>
        new ContentChange( page.IsNew ? ContentChange.ChangeTypeEnum.NewContent : ContentChange.ChangeTypeEnum.Existing,
                           page.ContentId,
                           page.Text,
                           new ContentValue( ContentType.TextRtf, Base64EncodedBytes.FromOriginal( page.Editor.Rtf ) ) ) ).ToArray();

      if( changes.Length > 0 )
      {
        int threshold = ApplicationConfig.Instance.ResourceManagementConfig.WarnContentThresholdBytes;
        if( changes.Any( change => change.NewContent.ContentLength > threshold ) &&
            DialogResult.OK != MessageBox.Show( this, WinControlsResources.str_WarnRichTextContentSizeThresholdExceeded_Text,
                                                WinControlsResources.str_WarnRichTextContentSizeThresholdExceeded_Caption,
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) )
        {
          e.Cancel = true;
        }
      }
      return changes;
    }

    public void SaveLayout( IFileInfo file )
    {
      var selected = m_tabControl.SelectedTab as RichTextPage;
      if( null != selected )
      {
        m_zoomFactor = selected.Editor.ZoomFactor;
      }
      file.WriteAllText( new XElement( "RichTextMDIPanel", new XAttribute( "ZoomFactor", m_zoomFactor.ToString( CultureInfo.InvariantCulture ) ) ).ToString() );
    }

    public void RestoreLayout( IFileInfo file )
    {
      var zoomAttribute = XElement.Parse( file.ReadIntoString() ).Attribute( "ZoomFactor" );
      float zoomFactor;
      if( null != zoomAttribute && float.TryParse( zoomAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out zoomFactor ) && zoomFactor > 0 )
      {
        m_zoomFactor = zoomFactor;
        foreach( var page in Pages )
        {
          page.Editor.ZoomFactor = zoomFactor;
        }
      }
    }

    private RichTextPage[] Pages
    {
      get { return m_tabControl.TabPages.OfType<RichTextPage>().ToArray(); }
    }

    private string NewPageTitle()
    {
      return 0 == m_tabControl.TabCount ? "Notes" : "Notes " + ( m_tabControl.TabCount + 1 );
    }

    private RichTextPage AddPage( string id, string title, bool isNew )
    {
      var page = new RichTextPage( id, title, isNew );
      page.Editor.ReadOnly = m_readOnly;
      page.Editor.ZoomFactor = m_zoomFactor;
      page.Editor.TextChanged += ( sender, e ) =>
        {
          if( page.Suspended ) return;
          page.IsChanged = true;
          var handler = ContentsChanged;
          if( null != handler ) handler( this, EventArgs.Empty );
        };
      m_tabControl.TabPages.Add( page );
      return page;
    }

    private class RichTextPage : TabPage
    {
      public readonly RichTextBox Editor = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
      public readonly string ContentId;
      public readonly bool IsNew;
      public bool IsChanged;
      public bool Suspended;

      public RichTextPage( string contentId, string title, bool isNew ) : base( title )
      {
        ContentId = contentId;
        IsNew = isNew;
        Controls.Add( Editor );
      }
    }
  }
}
