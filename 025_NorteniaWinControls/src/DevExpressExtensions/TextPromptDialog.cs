using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Nortenia.WinControls.DevExpressExtensions
{
	/// <summary>
	/// Simple text dialog for editing text values ala Visual Basic
	/// </summary>
	public class TextPromptDialog : XtraForm
	{
    /// <summary>
    /// Default constructor
    /// </summary>
		public TextPromptDialog()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Show a TextPromptDialog
    /// </summary>
    /// <param name="caption"> The caption that should part of the dialog (and window)</param>
    /// <param name="prompt"> The prompt of the dialog</param>
    /// <param name="initialValue"> The initial value in the text box</param>
    /// <returns> Value is returned or null if cancelled</returns>
    public static string GetNewValue( string caption, string prompt, string initialValue )
		{
		  // Point.Empty means the form keeps its default start position.
		  return GetNewValue(caption, prompt, initialValue, Point.Empty);
		}

    /// <summary>
    /// Show a TextPromptDialog
    /// </summary>
    /// <param name="caption"> The caption that should part of the dialog (and window)</param>
    /// <param name="prompt"> The prompt of the dialog</param>
    /// <param name="initialValue"> The initial value in the text box</param>
    /// <param name="location">The location to put Dialog, or Empty is using Defaults</param>
    /// <returns>Return the new value, or null if it was cancelled by the user</returns>
		public static string GetNewValue(string caption, string prompt, string initialValue, Point location ) 
		{
		  // The nested initializers set text on controls that already exist, because the
		  // constructor has run InitializeComponent.
		  var dialog = new TextPromptDialog
		  {
		    m_ctrlTextValue =
		    {
		      Text = initialValue
		    },
		    m_promptLabel =
		    {
		      Text = prompt
		    },
		    Text = caption
		  };
		  // Point(0, 0) also counts as empty, so the top-left corner cannot be requested; it falls
		  // back to the default position.
		  if( !location.IsEmpty )
		  {
		    dialog.Location = location;
		  }
		  var result = dialog.ShowDialog();
			if( result == DialogResult.OK)
			{
				var newValue = dialog.m_ctrlTextValue.Text;
				// An unchanged value also yields null. Cancelling and pressing OK without edits
				// look the same to the caller: initial "abc" confirmed as "abc" returns null.
				if( newValue != initialValue )
				{
					return newValue;
				}
			}
			return null;
		}   

		#region Windows Form Designer generated code
		private LabelControl m_promptLabel;
		private TextEdit m_ctrlTextValue;
		private SimpleButton m_btnOk;
		private SimpleButton m_btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.m_promptLabel = new DevExpress.XtraEditors.LabelControl();
      this.m_ctrlTextValue = new DevExpress.XtraEditors.TextEdit();
      this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlTextValue.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // m_promptLabel
      // 
      this.m_promptLabel.Location = new System.Drawing.Point(13, 13);
      this.m_promptLabel.Name = "m_promptLabel";
      this.m_promptLabel.Size = new System.Drawing.Size(63, 13);
      this.m_promptLabel.TabIndex = 0;
      this.m_promptLabel.Text = "labelControl1";
      // 
      // m_ctrlTextValue
      // 
      this.m_ctrlTextValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_ctrlTextValue.Location = new System.Drawing.Point(13, 33);
      this.m_ctrlTextValue.Name = "m_ctrlTextValue";
      this.m_ctrlTextValue.Size = new System.Drawing.Size(271, 20);
      this.m_ctrlTextValue.TabIndex = 1;
      // 
      // m_btnOk
      // 
      this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.m_btnOk.Location = new System.Drawing.Point(128, 59);
      this.m_btnOk.Name = "m_btnOk";
      this.m_btnOk.Size = new System.Drawing.Size(75, 23);
      this.m_btnOk.TabIndex = 2;
      this.m_btnOk.Text = "OK";
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_btnCancel.Location = new System.Drawing.Point(209, 59);
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
      this.m_btnCancel.TabIndex = 3;
      this.m_btnCancel.Text = "Cancel";
      // 
      // TextPromptDialog
      // 
      this.AcceptButton = this.m_btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.CancelButton = this.m_btnCancel;
      this.ClientSize = new System.Drawing.Size(296, 93);
      this.ControlBox = false;
      this.Controls.Add(this.m_btnCancel);
      this.Controls.Add(this.m_btnOk);
      this.Controls.Add(this.m_ctrlTextValue);
      this.Controls.Add(this.m_promptLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "TextPromptDialog";
      this.ShowIcon = false;
      this.Text = "TextPromptDialog";
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlTextValue.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion
	}
}
