/*
 * Implements IWaitPanel as a form showing a message, an optional logo and background image, an
 * optional progress bar and a Cancel button. The Title, Message, PercentComplete and AllowCancel
 * setters route their control updates through ThreadDispatcher.Current.RunOnUIThread, while the
 * Logo, Background, MessageFont and TextColor setters change controls directly. Pressing Cancel
 * closes the form and then raises Canceled. The font built by MessageFont belongs to the form and
 * is disposed when replaced or when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces.UI;

namespace Nortenia.WinControls.DevExpressExtensions
{
  /// <summary>
  /// WaitCancelForm presents a wait form so that the user knows that the app is still running.
  /// </summary>
  public class WaitCancelForm : XtraForm, IWaitPanel
  {
    /// <summary>
    /// Parameterless constructor.
    /// </summary>
    public WaitCancelForm()
      : this("Please wait...")
    {
    }

    public WaitCancelForm(string message)
    {
      // The Click handler is attached after InitializeComponent because btnCancel does not exist
      // before it; the message then replaces the label's designer text.
      InitializeComponent();
      btnCancel.Click += btnCancel_Click;
      m_ctrlMessage.Text = message;
    }
    
    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
      // Assigning null disposes any font created through MessageFont and drops the reference.
      MessageFontResource = null;
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
      // The form is closed before Canceled is raised; pressing Escape reaches this handler too,
      // since btnCancel is the form's CancelButton.
      this.Close();
      EventUtility.FireEvent(Canceled, this, EventArgs.Empty);
    }

    public event EventHandler Canceled;


    public string Title
    {
      get
      {
        return Text;
      }
      set
      {
        ThreadDispatcher.Current.RunOnUIThread(new GenericDelegate.NoArgs(()=>Text = value));
      }
    }
    public string Message
    {
      get
      {
        return m_ctrlMessage.Text;
      }
      set
      {
        ThreadDispatcher.Current.RunOnUIThread(new GenericDelegate.NoArgs(()=>m_ctrlMessage.Text = value));
      }
    }
    public Image Logo
    {
      get
      {
        return m_ctrlLogo.Image;
      }
      set
      {
        m_ctrlLogo.Image = value;
      }
    }
    public Image Background
    {
      get
      {
        return BackgroundImage;
      }
      set
      {
        BackgroundImage = value;
      }
    }
    /// <summary>
    /// Write-only: sets the label colour, then creates a new Font, stores it through
    /// MessageFontResource, which disposes the previous one, and hands it to the label.
    /// </summary>
    public FontAttributes MessageFont
    {
      set
      {
        m_ctrlMessage.ForeColor = value.Color;
        MessageFontResource = value.CreateFont();
        m_ctrlMessage.Font = MessageFontResource;
      }
    }
    private Font MessageFontResource
    {
      get
      {
        return m_messageFont;
      }
      set
      {
        if (null != m_messageFont)
        {
          m_messageFont.Dispose();
        }
        m_messageFont = value;
      }
    }
    public Color TextColor
    {
      get
      {
        return m_ctrlMessage.ForeColor;
      }
      set
      {
        m_ctrlMessage.ForeColor = value;
      }
    }
    public int? PercentComplete
    {
      get
      {
        // Returns the value cached by SetPercentComplete, so it changes only once the dispatched
        // call has run.
        return m_percentComplete;
      }
      set
      {
        ThreadDispatcher.Current.RunOnUIThread(()=>SetPercentComplete(value));
      }
    }

    /// <summary>
    /// For example, 40 sets Position to 40 and shows the bar; null hides it and leaves Position as
    /// it was.
    /// </summary>
    private void SetPercentComplete(int? value)
    {
      m_percentComplete = value;
      if ( null != m_percentComplete )
      {
        m_progressBar.Position = m_percentComplete.Value;
      }
      m_progressBar.Visible = null != m_percentComplete;
    }

    public bool AllowCancel
    {
      get
      {
        return btnCancel.Visible;
      }
      set 
      {
        ThreadDispatcher.Current.RunOnUIThread(new GenericDelegate.NoArgs(()=>btnCancel.Visible = value));
      }
    }

    private int? m_percentComplete;
    private Font m_messageFont;

    #region Windows Form Designer generated code
    private SimpleButton btnCancel;
    private ProgressBarControl m_progressBar;
    private LabelControl m_ctrlMessage;
    private PictureBox m_ctrlLogo;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.m_progressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.m_ctrlMessage = new DevExpress.XtraEditors.LabelControl();
      this.m_ctrlLogo = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.m_progressBar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(460, 114);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(83, 26);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      // 
      // m_progressBar
      // 
      this.m_progressBar.Location = new System.Drawing.Point(166, 81);
      this.m_progressBar.Margin = new System.Windows.Forms.Padding(6);
      this.m_progressBar.Name = "m_progressBar";
      this.m_progressBar.Size = new System.Drawing.Size(380, 21);
      this.m_progressBar.TabIndex = 2;
      this.m_progressBar.Visible = false;
      // 
      // m_ctrlMessage
      // 
      this.m_ctrlMessage.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.m_ctrlMessage.Appearance.Options.UseBackColor = true;
      this.m_ctrlMessage.Appearance.Options.UseTextOptions = true;
      this.m_ctrlMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.m_ctrlMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.m_ctrlMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.m_ctrlMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.m_ctrlMessage.Location = new System.Drawing.Point(166, 22);
      this.m_ctrlMessage.Name = "m_ctrlMessage";
      this.m_ctrlMessage.Size = new System.Drawing.Size(380, 50);
      this.m_ctrlMessage.TabIndex = 3;
      this.m_ctrlMessage.Text = "labelControl1";
      // 
      // m_ctrlLogo
      // 
      this.m_ctrlLogo.BackColor = System.Drawing.Color.Transparent;
      this.m_ctrlLogo.Location = new System.Drawing.Point(16, 12);
      this.m_ctrlLogo.Name = "m_ctrlLogo";
      this.m_ctrlLogo.Size = new System.Drawing.Size(128, 128);
      this.m_ctrlLogo.TabIndex = 4;
      this.m_ctrlLogo.TabStop = false;
      // 
      // WaitCancelForm
      // 
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 25F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(558, 147);
      this.ControlBox = false;
      this.Controls.Add(this.m_ctrlLogo);
      this.Controls.Add(this.m_ctrlMessage);
      this.Controls.Add(this.m_progressBar);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(6);
      this.Name = "WaitCancelForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Please wait...";
      ((System.ComponentModel.ISupportInitialize)(this.m_progressBar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlLogo)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
