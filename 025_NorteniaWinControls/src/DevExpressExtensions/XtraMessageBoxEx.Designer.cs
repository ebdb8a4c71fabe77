namespace Nortenia.WinControls.DevExpressExtensions
{
    partial class XtraMessageBoxEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Visual Studio Designer.

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_panelPromptToRemember = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlRememberDecision = new DevExpress.XtraEditors.CheckEdit();
            this.m_ctrlSidebarText = new DevExpress.XtraEditors.LabelControl();
            this.m_panelSidebar = new DevExpress.XtraEditors.PanelControl();
            this.m_buttonFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_ctrlMessageText = new DevExpress.XtraEditors.MemoEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelPromptToRemember)).BeginInit();
            this.m_panelPromptToRemember.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlRememberDecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSidebar)).BeginInit();
            this.m_panelSidebar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlMessageText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelPromptToRemember
            // 
            this.m_panelPromptToRemember.AutoSize = true;
            this.m_panelPromptToRemember.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelPromptToRemember.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelPromptToRemember.Controls.Add(this.m_ctrlRememberDecision);
            this.m_panelPromptToRemember.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panelPromptToRemember.Location = new System.Drawing.Point(45, 82);
            this.m_panelPromptToRemember.Name = "m_panelPromptToRemember";
            this.m_panelPromptToRemember.Size = new System.Drawing.Size(416, 22);
            this.m_panelPromptToRemember.TabIndex = 0;
            this.m_panelPromptToRemember.Visible = false;
            // 
            // m_ctrlRememberDecision
            // 
            this.m_ctrlRememberDecision.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlRememberDecision.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlRememberDecision.Name = "m_ctrlRememberDecision";
            this.m_ctrlRememberDecision.Properties.Caption = "Remember my decision";
            this.m_ctrlRememberDecision.Size = new System.Drawing.Size(375, 19);
            this.m_ctrlRememberDecision.TabIndex = 1;
            this.m_ctrlRememberDecision.CheckedChanged += new System.EventHandler(this.m_ctrlRememberDecision_CheckedChanged);
            // 
            // m_ctrlSidebarText
            // 
            this.m_ctrlSidebarText.AllowHtmlString = true;
            this.m_ctrlSidebarText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlSidebarText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_ctrlSidebarText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.m_ctrlSidebarText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_ctrlSidebarText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ctrlSidebarText.Location = new System.Drawing.Point(0, 3);
            this.m_ctrlSidebarText.Name = "m_ctrlSidebarText";
            this.m_ctrlSidebarText.Padding = new System.Windows.Forms.Padding(6);
            this.m_ctrlSidebarText.Size = new System.Drawing.Size(404, 38);
            this.m_ctrlSidebarText.TabIndex = 2;
            this.m_ctrlSidebarText.Text = "Don\'t think you should have gotten this message?  Questions about it?  \r\n<a href=\"\">Tell us about it.</a>  ";
            this.m_ctrlSidebarText.Click += new System.EventHandler(this.m_ctrlSidebarText_Click);
            // 
            // m_panelSidebar
            // 
            this.m_panelSidebar.AutoSize = true;
            this.m_panelSidebar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelSidebar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelSidebar.Controls.Add(this.m_ctrlSidebarText);
            this.m_panelSidebar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panelSidebar.Location = new System.Drawing.Point(45, 104);
            this.m_panelSidebar.Name = "m_panelSidebar";
            this.m_panelSidebar.Size = new System.Drawing.Size(416, 56);
            this.m_panelSidebar.TabIndex = 3;
            this.m_panelSidebar.Visible = false;
            // 
            // m_buttonFlowPanel
            // 
            this.m_buttonFlowPanel.AutoSize = true;
            this.m_buttonFlowPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_buttonFlowPanel.Location = new System.Drawing.Point(45, 70);
            this.m_buttonFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonFlowPanel.Name = "m_buttonFlowPanel";
            this.m_buttonFlowPanel.Padding = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.m_buttonFlowPanel.Size = new System.Drawing.Size(416, 12);
            this.m_buttonFlowPanel.TabIndex = 0;
            // 
            // m_ctrlMessageText
            // 
            this.m_ctrlMessageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlMessageText.Location = new System.Drawing.Point(45, 3);
            this.m_ctrlMessageText.Margin = new System.Windows.Forms.Padding(6);
            this.m_ctrlMessageText.Name = "m_ctrlMessageText";
            this.m_ctrlMessageText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_ctrlMessageText.Properties.ReadOnly = true;
            this.m_ctrlMessageText.Size = new System.Drawing.Size(416, 67);
            this.m_ctrlMessageText.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(3, 3);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(42, 157);
            this.panelControl1.TabIndex = 3;
            // 
            // XtraMessageBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(464, 163);
            this.ControlBox = false;
            this.Controls.Add(this.m_ctrlMessageText);
            this.Controls.Add(this.m_buttonFlowPanel);
            this.Controls.Add(this.m_panelPromptToRemember);
            this.Controls.Add(this.m_panelSidebar);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 202);
            this.Name = "XtraMessageBoxEx";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.Load += new System.EventHandler(this.XtraMessageBoxEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelPromptToRemember)).EndInit();
            this.m_panelPromptToRemember.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlRememberDecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelSidebar)).EndInit();
            this.m_panelSidebar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlMessageText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
