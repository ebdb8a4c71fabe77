using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Nortenia.WinControls.DevExpressExtensions
{
	/// <summary>
	/// A component that combines a panel a <see cref="TextEdit"/> box to allow
	/// a textbox to appear to dynamically change from a label to a textbox.
	/// </summary>
	public class TransparentTextEdit : ExtendedDotNET.Controls.Panels.Panel
	{
    /// <summary>
    /// Default constructor
    /// </summary>
		public TransparentTextEdit()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">If called from Dispose</param>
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

		#region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
		private System.ComponentModel.IContainer components = null;
		private TextEdit m_textEdit;
		private LabelControl m_labelControl;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_labelControl = new LabelControl();
			m_textEdit = new TextEdit();
		 
			( (System.ComponentModel.ISupportInitialize)( m_textEdit.Properties ) ).BeginInit();
			SuspendLayout();
			// 
			// m_labelControl
			// 
			m_labelControl.Location = new Point( 0, 0 );
			m_labelControl.Name = "m_labelControl";
			m_labelControl.Size = new Size( 203, 18 );
			m_labelControl.TabIndex = 1;
			m_labelControl.ForeColor = ForeColor;
			m_labelControl.Font = Font;
			m_labelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_labelControl.TabStop = TabStop;
			m_labelControl.TabIndex = TabIndex;
			m_labelControl.Enter += new EventHandler( m_labelControl_Enter );
      m_labelControl.Click += new EventHandler(m_labelControl_Click);
      m_labelControl.Leave += new EventHandler(m_labelControl_Leave);
			// 
			// m_textEdit
			// 
			m_textEdit.Location = new Point( 0, 0 );
			m_textEdit.Name = "m_textEdit";
      m_textEdit.Properties.Appearance.BackColor = Color.White;
      m_textEdit.Properties.Appearance.Options.UseBackColor = true;
			m_textEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_textEdit.Size = new Size( 203, 18 );
			m_textEdit.TabIndex = 0;
			m_textEdit.Visible = false;
			m_textEdit.Dock = DockStyle.Fill;
			m_textEdit.ForeColor = ForeColor;
			m_textEdit.Font = Font;
			m_textEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_textEdit.TabStop = TabStop;
			m_textEdit.TabIndex = TabIndex;
			m_textEdit.EditValueChanged += new EventHandler( m_textEdit_EditValueChanged );
			m_textEdit.Enter += new EventHandler( m_textEdit_Enter );
      m_textEdit.Click += new EventHandler(m_textEdit_Click);
      m_textEdit.Leave += new EventHandler(m_textEdit_Leave);
      m_textEdit.Validated += new EventHandler(m_textEdit_Validated);
      m_textEdit.Properties.ValidateOnEnterKey = true;
			// 
			// TransparentTextEdit
			// 
      this.Border = false;
			this.BorderStyle = BorderStyle.None;
			this.Controls.Add( m_textEdit );
			this.Controls.Add( m_labelControl );
			this.Name = "TransparentTextEdit";
			this.Size = new Size( 206, 24 );
			this.Enter += new EventHandler( TransparentTextEdit_Enter );
      this.Click += new EventHandler(TransparentTextEdit_Click);
      this.Leave += new EventHandler(TransparentTextEdit_Leave);
			( (System.ComponentModel.ISupportInitialize)( this.m_textEdit.Properties ) ).EndInit();
			DeactivateTextEdit();
			ResumeLayout( false );
			PerformLayout();
		}
		#endregion

    /// <summary>
    /// Get the text value of the TransparentTextEdit
    /// </summary>
		public override string Text
		{
			get
			{
				return m_textEdit.Text;
			}
			set
			{
				// Both controls are written so the label shows the value while the edit box is
				// hidden.
				m_textEdit.Text = value;
				m_labelControl.Text = value;
        OnTextChanged(EventArgs.Empty);
			}
		}

    /// <summary>
    /// Get or set the background color of the TransparentTextEdit
    /// </summary>
		public Color TextEditBackColor
		{
			get
			{
				return m_textEdit.BackColor;
			}
			set
			{
				m_textEdit.BackColor = value;
			}
		}

    /// <summary>
    /// Get the text properties of the TransparentTextEdit
    /// </summary>
		public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextProperties
		{
			get
			{
				return m_textEdit.Properties;
			}
		}

    /// <summary>
    /// Get or set the font resource that TransparentTextEdit uses.
    /// </summary>
    public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// The setter may run before InitializeComponent has created the children. The
				// check skips them then, and InitializeComponent copies Font and ForeColor to
				// them.
				if( null != m_textEdit && null != m_labelControl )
        {
          m_textEdit.Font = value;
          m_labelControl.Font = value;
        }
			}
		}

    /// <summary>
    /// Get or set the foreground color of the text box
    /// </summary>
    public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				if( null != m_textEdit && null != m_labelControl ) 
				{
					m_textEdit.ForeColor = value;
					m_labelControl.ForeColor = value;
				}
			}
		}

		private void TransparentTextEdit_Enter(object sender, EventArgs e)
		{
      ActivateTextEdit();
		}

		private void TransparentTextEdit_Leave(object sender, EventArgs e)
		{
      DeactivateTextEdit();
		}

		private void TransparentTextEdit_Click(object sender, EventArgs e)
		{
      ActivateTextEdit();
		}

		/// <summary>
		/// Exactly one of the two controls is visible at a time. Focus can raise m_textEdit_Enter,
		/// which calls back here; the steps repeat without changing the state.
		/// </summary>
		private void ActivateTextEdit()
		{
			m_labelControl.Visible = false;
			m_textEdit.Visible = true;
			m_textEdit.BringToFront();
			m_textEdit.Focus();
		}

		/// <summary>
		/// InitializeComponent ends with this call, so the control starts in label mode.
		/// </summary>
		private void DeactivateTextEdit()
		{
			m_textEdit.Visible = false;
			m_labelControl.Visible = true;
			m_labelControl.BringToFront();
		}

		/// <summary>
		/// This keeps the hidden label in step with typing, so leaving the edit box shows the
		/// latest text.
		/// </summary>
		private void m_textEdit_EditValueChanged(object sender, EventArgs e)
		{
			m_labelControl.Text = m_textEdit.Text;
		}

		private void m_labelControl_Enter(object sender, EventArgs e)
		{
			ActivateTextEdit();
		}

		private void m_labelControl_Leave(object sender, EventArgs e)
		{
			DeactivateTextEdit();
		}

		private void m_labelControl_Click(object sender, EventArgs e)
		{
			ActivateTextEdit();
		}

		private void m_textEdit_Leave(object sender, EventArgs e)
		{
			DeactivateTextEdit();
		}

		private void m_textEdit_Click(object sender, EventArgs e)
		{
			ActivateTextEdit();
		}

		private void m_textEdit_Enter(object sender, EventArgs e)
		{
			ActivateTextEdit();
		}

    /// <summary>
    /// ValidateOnEnterKey is set, so Enter validates and returns to label mode without focus
    /// leaving the control.
    /// </summary>
    private void m_textEdit_Validated(object sender, EventArgs e)
    {
      DeactivateTextEdit();
    }
	}
}
