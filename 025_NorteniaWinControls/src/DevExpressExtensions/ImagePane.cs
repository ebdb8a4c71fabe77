/*
 * A form that shows one image stretched over its background and keeps the image's aspect ratio. On
 * load, it sizes itself from the image size, bounded by 80% of the working area of the screen it
 * is on. The title combines Caption and SubCaption, and an annotation label starts hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.Geometry;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// IImagePanel that sets the size to be the images size
  /// </summary>
  public class ImagePane : RFXtraForm
  {
    private string m_caption;
    private string m_subCaption;

    private const string HEADER_TEXT_FORMAT = "{0} ({1})";
    private GlowLabel m_internalAnnotationLabel;
    private IContainer components = null;

    public ImagePane()
    {
      InitializeComponent();

      MaintainAspectRatio = true;
    }

    public ImagePane( Image image, string caption ) : this()
    {
      Image = image;
      Caption = caption;
    }

    protected override void OnLoad( EventArgs e )
    {
      // Sizing waits until load so it can use the screen that actually hosts the form; Image must
      // already be set at this point.
      SetOptimalSize( Screen.FromControl( this ) );
    }

    private void SetOptimalSize( Screen screen )
    {
      // For example, a 1920x1040 working area gives a maximum size of 1536x832, with fractions
      // floored.
      var maxSize = new Size( (int)Math.Floor( screen.WorkingArea.Width*.8 ),
        (int)Math.Floor( screen.WorkingArea.Height*.8 ) );

      Size = RectangleUtility.BoundSize(  Image.Size, maxSize);
    }

    #region IImagePanel

    public Image Image
    {
      get { return BackgroundImage; }
      set
      {
        if( null != value )
        {
          // A null image skips updating the aspect ratio but still clears the background.
          SetTargetAspectRatio( value.Size );
        }

        BackgroundImage = value;
        BackgroundImageLayout = ImageLayout.Stretch;
      }
    }

    public string Caption
    {
      get { return m_caption; }
      set
      {
        m_caption = value;
        UpdateFormHeader();
      }
    }

    public string SubCaption
    {
      get { return m_subCaption; }
      set
      {
        m_subCaption = value;
        UpdateFormHeader();
      }
    }
    #endregion

    private void UpdateFormHeader()
    {
      // Caption "Map" with SubCaption "North" gives "Map (North)"; when either one is null or
      // empty, the title is the other one alone.
      if( string.IsNullOrEmpty( m_caption ) )
      {
        Text = m_subCaption;
      }
      else if( string.IsNullOrEmpty( m_subCaption ) )
      {
        Text = m_caption;
      }
      else
      {
        Text = string.Format( HEADER_TEXT_FORMAT, m_caption, m_subCaption );
      }
    }

    public string Annotation
    {
      get{ return m_internalAnnotationLabel.Text; }
      // Setting the text does not show the label, which InitializeComponent creates hidden.
      set{ m_internalAnnotationLabel.Text = value; }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.m_internalAnnotationLabel = new GlowLabel();
      this.SuspendLayout();
      // 
      // m_internalAnnotationLabel
      // 
      this.m_internalAnnotationLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                      | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.m_internalAnnotationLabel.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Regular,
                                                                     System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.m_internalAnnotationLabel.GlowColor = System.Drawing.Color.WhiteSmoke;
      this.m_internalAnnotationLabel.Location = new System.Drawing.Point( 3, 3 );
      this.m_internalAnnotationLabel.Name = "m_internalAnnotationLabel";
      this.m_internalAnnotationLabel.Size = new System.Drawing.Size( 432, 23 );
      this.m_internalAnnotationLabel.TabIndex = 2;
      this.m_internalAnnotationLabel.Text = "Annotation";
      this.m_internalAnnotationLabel.Visible = false;
      // 
      // ImagePane
      // 
      this.Appearance.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 247 ) ) ) ), ( (int)( ( (byte)( 245 ) ) ) ),
                                                                 ( (int)( ( (byte)( 241 ) ) ) ) );
      this.Appearance.Font = new System.Drawing.Font( "Poor Richard", 11.25F, System.Drawing.FontStyle.Regular,
                                                      System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size( 438, 413 );
      this.Controls.Add( this.m_internalAnnotationLabel );
      this.DoubleBuffered = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImagePane";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "ImagePane";
      this.ResumeLayout( false );
    }
  }
}
