/*
 * A user control filled by a DevExpress PictureEdit, where a click loads a new picture. The click
 * passes the prompt, size limit, byte limit, error-handling and scaling settings from the fields
 * below to DialogUtility.GetBitmapFromFile. A non-null bitmap becomes the shown image, its file
 * name is kept for File, and ImageChanged is raised. Image falls back to DefaultImage when the
 * editor is empty. InitialImage sets the picture without touching the file name or raising the
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Nortenia.Commons.IO;
using Nortenia.Commons.UI;
using Nortenia.CommonInterfaces.IO;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class ImageSelector : XtraUserControl
  {
    public ImageSelector()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

    }

    private void m_ctrlPictureEdit_Click(object sender, EventArgs e)
    {
      // When the loader returns null, the shown image, File and ImageChanged listeners are left as
      // they were.
      ControlUtility.RunWithWaitCursor(this, delegate()
        {
          string filename;
          Bitmap bitmap = DialogUtility.GetBitmapFromFile(m_promptText, 
                                                          m_maxSize, 
                                                          m_maxBytes, 
                                                          m_handleErrors, 
                                                          m_autoScale, 
                                                          out filename);
          if (null != bitmap)
          {
            // The file name is stored before the image is shown and the event raised, so
            // ImageChanged handlers already see the new File.
            m_filename = filename;
            m_ctrlPictureEdit.Image = bitmap;
            OnImageChanged();
          }
        });
    }

    public override Color BackColor
    {
      // Until the inner editor has been created, the getter falls back to the base value; after
      // that the editor's colour is both reported and set.
      get { return null != m_ctrlPictureEdit ? m_ctrlPictureEdit.BackColor : base.BackColor; }
      set { m_ctrlPictureEdit.BackColor = value; }
    }

    public override Font Font
    {
      get { return null != m_ctrlPictureEdit ? m_ctrlPictureEdit.Font : base.Font; }
      set { m_ctrlPictureEdit.Font = value; }
    }

    public bool ReadOnly
    {
      get { return null != m_ctrlPictureEdit ? m_ctrlPictureEdit.Properties.ReadOnly : false; }
      set { m_ctrlPictureEdit.Properties.ReadOnly = value; }
    }

    public bool HasImage
    {
      // True only for a picture in the editor; DefaultImage does not count here, though Image may
      // still return it.
      get { return null != m_ctrlPictureEdit.Image; }
    }

    public Image Image
    {
      get { return m_ctrlPictureEdit.Image ?? m_defaultImage; }
    }

    public Image InitialImage
    {
      set { m_ctrlPictureEdit.Image = value; }
    }

    public IFileInfo File
    {
      // Null until a click loads a file; each read builds a new PhysicalFileInfo from the stored
      // name.
      get { return null != m_filename ? new PhysicalFileInfo(m_filename) : null; }
    }

    public Bitmap DefaultImage
    {
      get { return m_defaultImage; }
      set { m_defaultImage = value; }
    }

    private void OnImageChanged()
    {
      if (null != ImageChanged)
      {
        ImageChanged(this, EventArgs.Empty);
      }
    }

    public event EventHandler ImageChanged;

    public string NullText
    {
      get { return m_ctrlPictureEdit.Properties.NullText; }
      set { m_ctrlPictureEdit.Properties.NullText = value; }
    }

    public string PromptText
    {
      get { return m_promptText; }
      set { m_promptText = value; }
    }

    public Size MaxSize
    {
      get { return m_maxSize; }
      set { m_maxSize = value; }
    }

    public int MaxBytes
    {
      get { return m_maxBytes; }
      set { m_maxBytes = value; }
    }

    public bool HandleErrors
    {
      get { return m_handleErrors; }
      set { m_handleErrors = value; }
    }

    public bool AutoScale
    {
      get { return m_autoScale; }
      set { m_autoScale = value; }
    }

    private Size m_maxSize = new Size(600, 600);
    /// <summary>
    /// Default byte limit handed to the loader, alongside the 600 by 600 default for MaxSize.
    /// </summary>
    private int m_maxBytes = 204800;
    private bool m_handleErrors = true;
    private bool m_autoScale = false;
    private string m_promptText;
    private Bitmap m_defaultImage;
    private string m_filename;

    private void ImageSelector_Load(object sender, EventArgs e)
    {
      // Zoom scales the picture to fit the editor while keeping its proportions.
      m_ctrlPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && null != components)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.m_ctrlPictureEdit = new DevExpress.XtraEditors.PictureEdit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // m_ctrlPictureEdit
      // 
      this.m_ctrlPictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ctrlPictureEdit.Location = new System.Drawing.Point(0, 0);
      this.m_ctrlPictureEdit.Name = "m_ctrlPictureEdit";
      this.m_ctrlPictureEdit.Size = new System.Drawing.Size(150, 150);
      this.m_ctrlPictureEdit.TabIndex = 0;
      this.m_ctrlPictureEdit.Click += new System.EventHandler(this.m_ctrlPictureEdit_Click);
      // 
      // ImageSelector
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_ctrlPictureEdit);
      this.Name = "ImageSelector";
      this.Load += new System.EventHandler(this.ImageSelector_Load);
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureEdit.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    private PictureEdit m_ctrlPictureEdit;
    private IContainer components = null;
  }
}
