/*
 * Shows a character as a framed card. The image is the character's portrait, or its token when
 * there is no portrait, or a default image. A copy of it is drawn inside a rounded outline with
 * the name rendered beneath, all into one bitmap that becomes the panel's appearance image and is
 * painted stretched to the panel. Name, portrait and token events from the Character pass through
 * GuiThreadUtility.RunOnUIThread and, under m_characterLock, recompose that bitmap while keeping
 * the panel's height. An AspectRatioEnforcer given the composed bitmap's size holds resizing to
 * its proportions, and edit, assign and remove menu items appear only for a character the local
 * participant may edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using DevExpress.XtraEditors;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.WinControls;

namespace Nortenia.CyvoBex.Characters
{
  public class CharacterPortraitPanel : PanelControl
  {
    /// <summary>
    /// Used when the character has neither portrait nor token; the Portrait setter copies it, so
    /// this shared image is not disposed by the panel.
    /// </summary>
    internal static readonly Image DefaultPortrait = UIResources.img_NoPortrait;
    private readonly Character m_character;
    private readonly AspectRatioEnforcer m_aspectRatioEnforcer;
    private readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.Characters.CharacterPortraitPanel" );
    /// <summary>
    /// Guards reads of m_character during construction and in the event callbacks that recompose
    /// the card.
    /// </summary>
    private readonly object m_characterLock = new object();
    private string m_caption;
    private bool m_showCaption = true;
    /// <summary>
    /// The panel's own copy of the source image, disposed when replaced; m_controlImage is the
    /// composed card built from it.
    /// </summary>
    private Image m_portrait;
    private Image m_controlImage;

    private const int OutlineThickness = 3;
    /// <summary>
    /// Composed height is the portrait height times this plus the outline on both edges; the extra
    /// quarter holds the caption.
    /// </summary>
    private const float SizeMultiplierForCaption = 1.25F;
    private readonly ITextRenderer m_textRenderer;

    /// <summary>
    /// The parameterless constructor runs first, so the enforcer and text renderer exist before
    /// SetPortraitFromCharacter composes.
    /// </summary>
    public CharacterPortraitPanel( Character character ) : this()
    {
      lock ( m_characterLock )
      {
        m_character = character;
        m_character.NameChanged += character_NameChanged;
        // Set on the field rather than through Caption, because the Caption setter composes and
        // m_portrait is still null here; the composition in SetPortraitFromCharacter picks this
        // caption up.
        m_caption = m_character.Name;

        m_character.PortraitChanged += character_PortraitChanged;
        m_character.TokenChanged += character_TokenChanged;
        SetPortraitFromCharacter();
      }
    }

    public CharacterPortraitPanel()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      m_aspectRatioEnforcer = new AspectRatioEnforcer( this );

      // With all painting in WM_PAINT and user paint, OnPaint draws the whole card without a
      // separate background erase, double-buffered.
      this.SetStyle( ControlStyles.DoubleBuffer, true );
      this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
      this.SetStyle( ControlStyles.UserPaint, true );

      Font font = FontSelection.Default.GetFont( FontSelection.Context.CharacterPortrait );
      var textParams = new TextParams( font, 6, 72, StringAlignment.Center, StringAlignment.Near, StringTrimming.EllipsisCharacter );
      m_textRenderer = new BestFitTextRenderer( Color.WhiteSmoke, textParams );
    }

    protected override void OnLoaded()
    {
      base.OnLoaded();

      // For a character the local participant cannot edit, this panel attaches no context menu.
      if ( m_character.CanBeEditedByLocalParticipant() )
      {
        var editCharacterMenu = new MenuItem( CharacterResources.str_EditCharacter_Caption );
        editCharacterMenu.Click += menuItemEdit_Click;

        var removeCharacter = new MenuItem( UIResources.str_Remove );
        removeCharacter.Click += menuItemRemove_Click;

        var assignToCharacterMenu = new MenuItem( UIResources.str_AssignCharacter_Caption );
        assignToCharacterMenu.Click += menuItemAssign_Click;

        var items = new[] { editCharacterMenu, assignToCharacterMenu, removeCharacter };

        this.ContextMenu = new ContextMenu( items );
      }
    }

    private void menuItemAssign_Click( object sender, EventArgs e )
    {
      // Goes through the controller that CharacterModule.ConnectToUI published as
      // CharacterController.Current.
      CharacterController.Current.AssignCharacterToParticipant( m_character );
    }

    private void menuItemRemove_Click( object sender, EventArgs e )
    {
      CharacterController.Current.RemoveCharacter( m_character );
    }

    private void menuItemEdit_Click( object sender, EventArgs e )
    {
      // Editing is requested by an event on the character channel, with a wait cursor shown around
      // the call.
      ControlUtility.RunWithWaitCursor( this, () => EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter( this, m_character ) );
    }

    private void character_TokenChanged( object sender, EventArgs e )
    {
      GuiThreadUtility.RunOnUIThread( this,
                                      delegate
                                      {
                                        lock ( m_characterLock )
                                        {
                                          // A token change is shown only when there is no
                                          // portrait, since the portrait takes precedence in
                                          // SetPortraitFromCharacter.
                                          if ( !m_character.HasPortrait )
                                          {
                                            UpdatePortraitDisplay();
                                          }
                                        }
                                      } );
    }

    private void character_NameChanged( object sender, EventArgs e )
    {
      GuiThreadUtility.RunOnUIThread( this,
                                      delegate
                                      {
                                        lock ( m_characterLock )
                                        {
                                          // The Caption setter composes with the new name;
                                          // UpdatePortraitDisplay then re-reads the image and
                                          // composes again with that caption.
                                          Caption = m_character.Name;
                                          UpdatePortraitDisplay();
                                        }
                                      } );
    }

    private void character_PortraitChanged( object sender, EventArgs e )
    {
      GuiThreadUtility.RunOnUIThread( this,
                                      delegate
                                      {
                                        lock ( m_characterLock )
                                        {
                                          UpdatePortraitDisplay();
                                        }
                                        m_logger.LogDebug( "Updated character portrait on panel for " + m_character.Name );
                                      } );
    }

    private void UpdatePortraitDisplay()
    {
      // The Portrait setter resets Size to the composed bitmap; saving the height first lets the
      // panel return to it, with the width taken from the new ratio.
      int oldHeight = Height;
      SetPortraitFromCharacter();
      SetSizeBasedOnHeight( oldHeight );
      Invalidate();
    }

    protected override void WndProc( ref Message m )
    {
      // Sizing messages are adjusted before the base handler acts on them, so drag-resizing keeps
      // the card's proportions.
      m_aspectRatioEnforcer.EnforceAspectRatioOnWindowsSizingMessage( m );
      base.WndProc( ref m );
    }

    protected override void OnPaint( PaintEventArgs pe )
    {
      pe.Graphics.Clear( Color.Transparent );
      // Portrait returns the composed card, not the source image, and it is stretched to the
      // panel's current size.
      pe.Graphics.DrawImage( Portrait, 0, 0, Width, Height );
    }

    private void SetPortraitFromCharacter()
    {
      // Precedence is portrait, then token, then null, which the Portrait setter replaces with
      // DefaultPortrait.
      Portrait = m_character.HasPortrait
                   ? m_character.Portrait
                   : m_character.HasToken ? m_character.Token : null;
    }

    #region Public Properties

    public Image Portrait
    {
      // Gives back the composed card from Appearance.Image, not the image that was assigned.
      get { return Appearance.Image; }
      set
      {
        SuspendLayout();
        try
        {
          if ( null != m_portrait ) m_portrait.Dispose();
          // new Bitmap copies the image, so the caller's image stays with the caller while the
          // panel owns and later disposes the copy.
          m_portrait = new Bitmap( value ?? DefaultPortrait );
          ComposePanel();
          // The enforcer ratio and the panel size follow the composed card, including caption area
          // and outline, not the bare portrait.
          m_aspectRatioEnforcer.SetTargetRatioExemplar( m_controlImage.Size );
          Size = m_controlImage.Size;
          Appearance.Image = m_controlImage;
        }
        finally
        {
          ResumeLayout( true );
        }
      }
    }

    private void ComposePanel()
    {
      // For a 100×80 portrait: height = round(80 × 1.25) + 6 = 106, width = 100 + 6 = 106, and the
      // caption rectangle starts at (3, 83) and is 106 × 26.
      int height = (int) Math.Round( m_portrait.Height * SizeMultiplierForCaption ) + OutlineThickness * 2;
      var composedImage = new Bitmap( m_portrait.Width + OutlineThickness * 2, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );

      var captionRect = new Rectangle( OutlineThickness, m_portrait.Height + OutlineThickness, composedImage.Width, composedImage.Height - m_portrait.Height );

      Bitmap captionImage = null;

      // The caption bitmap is made only for a non-empty caption with ShowCaption true.
      if ( HasCaption && ShowCaption )
      {
        captionImage = new Bitmap( captionRect.Width, captionRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
        using ( var capGraphics = Graphics.FromImage( captionImage ) )
        {
          m_textRenderer.Render( capGraphics, new Rectangle( 0, 0, captionImage.Width, captionImage.Height ), m_caption );
        }
      }

      using ( var graphics = Graphics.FromImage( composedImage ) )
      {
        using ( var pen = new Pen( Color.DimGray, OutlineThickness ) )
        {
          using ( var path = RoundedCorners.PathFor( new RectangleF( 0, 0, composedImage.Width, composedImage.Height ), 8.0f ) )
          {
            pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;

            // Portrait and caption are clipped to the rounded path; the clip is reset before the
            // outline so the stroke itself is not cut.
            graphics.SetClip( path );
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.DrawImage( m_portrait, OutlineThickness, OutlineThickness, m_portrait.Width, m_portrait.Height );
            if ( captionImage != null )
            {
              graphics.DrawImage( captionImage, captionRect );
            }
            graphics.ResetClip();
            graphics.DrawPath( pen, path );
          }
        }
      }

      m_controlImage = composedImage;
    }

    public bool ShowCaption
    {
      get { return m_showCaption; }
      // Recomposes m_controlImage and shows it; the composed size does not depend on the caption,
      // so the panel keeps its laid-out size.
      set
      {
        if ( value == m_showCaption ) return;
        m_showCaption = value;
        ComposePanel();
        Appearance.Image = m_controlImage;
        Invalidate();
      }
    }

    public bool HasCaption
    {
      get
      {
        // Null and empty captions both count as no caption.
        return !string.IsNullOrEmpty( Caption );
      }
    }

    public string Caption
    {
      get {  return m_caption; }
      // Recomposes without touching Size, unlike the Portrait setter.
      private set
      {
        m_caption = value;
        ComposePanel();
        Invalidate();
      }
    }

    public Character Character
    {
      get { return m_character; }
    }

    #endregion

    #region Clean up code

    internal void SetSizeBasedOnHeight( int height )
    {
      // Uses the ratio last given to the enforcer by the Portrait setter.
      Size = new Size( m_aspectRatioEnforcer.WidthIfHeightIs( height ), height );
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Required for Windows.Forms Class Composition Designer support
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    #endregion

  }
}
