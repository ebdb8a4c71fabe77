namespace Nortenia.CyvoBex.DiceUX
{
	partial class DicePoolEdit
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicePoolEdit));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.m_dicePoolPanel = new ExtendedDotNET.Controls.Panels.Panel();
            this.labelControlX = new DevExpress.XtraEditors.LabelControl();
            this.m_ctrlDiePicture = new System.Windows.Forms.PictureBox();
            this.m_ctrlDiceCount = new DevExpress.XtraEditors.SpinEdit();
            this.m_ctrlModifierTotal = new DevExpress.XtraEditors.SpinEdit();
            this.panel1 = new ExtendedDotNET.Controls.Panels.Panel();
            this.m_ctrlPoolName = new DevExpress.XtraEditors.TextEdit();
            this.btnDelete = new DevExpress.XtraEditors.ButtonEdit();
            this.colorSchemeEdit1 = new Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit();
            this.diceEvaluatorStackPanel1 = new DiceEvaluatorStackPanel();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.m_dicePoolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDiePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDiceCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlModifierTotal.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPoolName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dicePoolPanel
            // 
            this.m_dicePoolPanel.Border = false;
            this.m_dicePoolPanel.BorderColor = System.Drawing.Color.Transparent;
            this.m_dicePoolPanel.BorderWidth = 0;
            this.m_dicePoolPanel.Caption = false;
            this.m_dicePoolPanel.CaptionBeginColor = System.Drawing.Color.Wheat;
            this.m_dicePoolPanel.CaptionEndColor = System.Drawing.Color.Transparent;
            this.m_dicePoolPanel.CaptionGradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_dicePoolPanel.CaptionHeight = 14;
            this.m_dicePoolPanel.CaptionText = "Dice Pool";
            this.m_dicePoolPanel.CaptionTextAlignment = System.Drawing.StringAlignment.Near;
            this.m_dicePoolPanel.CaptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_dicePoolPanel.Controls.Add(this.labelControlX);
            this.m_dicePoolPanel.Controls.Add(this.m_ctrlDiePicture);
            this.m_dicePoolPanel.Controls.Add(this.m_ctrlDiceCount);
            this.m_dicePoolPanel.Controls.Add(this.m_ctrlModifierTotal);
            this.m_dicePoolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_dicePoolPanel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dicePoolPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_dicePoolPanel.GradientEnd = System.Drawing.Color.Transparent;
            this.m_dicePoolPanel.GradientStart = System.Drawing.Color.Transparent;
            this.m_dicePoolPanel.IconVisible = false;
            this.m_dicePoolPanel.Location = new System.Drawing.Point(0, 30);
            this.m_dicePoolPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_dicePoolPanel.Name = "m_dicePoolPanel";
            this.m_dicePoolPanel.PanelIcon = null;
            this.m_dicePoolPanel.Size = new System.Drawing.Size(285, 74);
            this.m_dicePoolPanel.Style = ExtendedDotNET.Controls.BorderStyle.Flat;
            this.m_dicePoolPanel.TabIndex = 6;
            this.m_dicePoolPanel.TextAntialias = true;
            // 
            // labelControlX
            // 
            this.labelControlX.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlX.Appearance.Options.UseFont = true;
            this.labelControlX.Location = new System.Drawing.Point(67, 28);
            this.labelControlX.Name = "labelControlX";
            this.labelControlX.Size = new System.Drawing.Size(11, 25);
            this.labelControlX.TabIndex = 7;
            this.labelControlX.Text = "X";
            // 
            // m_ctrlDiePicture
            // 
            this.m_ctrlDiePicture.Location = new System.Drawing.Point(84, 7);
            this.m_ctrlDiePicture.MaximumSize = new System.Drawing.Size(64, 64);
            this.m_ctrlDiePicture.MinimumSize = new System.Drawing.Size(64, 64);
            this.m_ctrlDiePicture.Name = "m_ctrlDiePicture";
            this.m_ctrlDiePicture.Size = new System.Drawing.Size(64, 64);
            this.m_ctrlDiePicture.TabIndex = 6;
            this.m_ctrlDiePicture.TabStop = false;
            // 
            // m_ctrlDiceCount
            // 
            this.m_ctrlDiceCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_ctrlDiceCount.Location = new System.Drawing.Point(4, 25);
            this.m_ctrlDiceCount.Name = "m_ctrlDiceCount";
            this.m_ctrlDiceCount.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlDiceCount.Properties.Appearance.Options.UseFont = true;
            this.m_ctrlDiceCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_ctrlDiceCount.Properties.IsFloatValue = false;
            this.m_ctrlDiceCount.Properties.Mask.EditMask = "N00";
            this.m_ctrlDiceCount.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.m_ctrlDiceCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_ctrlDiceCount.Properties.ValidateOnEnterKey = true;
            this.m_ctrlDiceCount.Size = new System.Drawing.Size(57, 32);
            this.m_ctrlDiceCount.TabIndex = 1;
            this.m_ctrlDiceCount.EditValueChanged += new System.EventHandler(this.m_ctrlDiceCount_EditValueChanged);
            // 
            // m_ctrlModifierTotal
            // 
            this.m_ctrlModifierTotal.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_ctrlModifierTotal.Location = new System.Drawing.Point(154, 25);
            this.m_ctrlModifierTotal.Name = "m_ctrlModifierTotal";
            this.m_ctrlModifierTotal.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlModifierTotal.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlModifierTotal.Properties.Appearance.Options.UseBackColor = true;
            this.m_ctrlModifierTotal.Properties.Appearance.Options.UseFont = true;
            this.m_ctrlModifierTotal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_ctrlModifierTotal.Properties.DisplayFormat.FormatString = "+#;-#;+0";
            this.m_ctrlModifierTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ctrlModifierTotal.Properties.IsFloatValue = false;
            this.m_ctrlModifierTotal.Properties.Mask.EditMask = "N00";
            this.m_ctrlModifierTotal.Properties.ValidateOnEnterKey = true;
            this.m_ctrlModifierTotal.Size = new System.Drawing.Size(56, 32);
            this.m_ctrlModifierTotal.TabIndex = 2;
            this.m_ctrlModifierTotal.EditValueChanged += new System.EventHandler(this.m_ctrlModifierTotal_EditValueChanged);
            // 
            // panel1
            // 
            this.panel1.Border = true;
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderWidth = 0;
            this.panel1.Caption = false;
            this.panel1.CaptionBeginColor = System.Drawing.Color.FromArgb(255, 225, 155);
            this.panel1.CaptionEndColor = System.Drawing.Color.FromArgb(255, 165, 78);
            this.panel1.CaptionGradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel1.CaptionHeight = 24;
            this.panel1.CaptionText = "Panel";
            this.panel1.CaptionTextAlignment = System.Drawing.StringAlignment.Near;
            this.panel1.CaptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel1.Controls.Add(this.m_ctrlPoolName);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.colorSchemeEdit1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("Arial", 14F);
            this.panel1.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel1.GradientEnd = System.Drawing.Color.Transparent;
            this.panel1.GradientStart = System.Drawing.Color.Transparent;
            this.panel1.IconVisible = false;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.PanelIcon = null;
            this.panel1.Size = new System.Drawing.Size(285, 30);
            this.panel1.Style = ExtendedDotNET.Controls.BorderStyle.Flat;
            this.panel1.TabIndex = 8;
            this.panel1.TextAntialias = true;
            // 
            // m_ctrlPoolName
            // 
            this.m_ctrlPoolName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlPoolName.Location = new System.Drawing.Point(4, 4);
            this.m_ctrlPoolName.Name = "m_ctrlPoolName";
            this.m_ctrlPoolName.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.m_ctrlPoolName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlPoolName.Properties.Appearance.Options.UseBackColor = true;
            this.m_ctrlPoolName.Properties.Appearance.Options.UseFont = true;
            this.m_ctrlPoolName.Properties.NullValuePrompt = "Dice Pool Name (optional)";
            this.m_ctrlPoolName.Properties.NullValuePromptShowForEmptyValue = true;
            this.m_ctrlPoolName.Properties.ValidateOnEnterKey = true;
            this.m_ctrlPoolName.Size = new System.Drawing.Size(206, 22);
            this.m_ctrlPoolName.TabIndex = 3;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(258, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Properties.AutoHeight = false;
            this.btnDelete.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDelete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("btnDelete.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.btnDelete.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnDelete.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnDelete.Size = new System.Drawing.Size(24, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // colorSchemeEdit1
            // 
            this.colorSchemeEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSchemeEdit1.ColorSchemeBackgroundColor = System.Drawing.Color.DimGray;
            this.colorSchemeEdit1.ColorSchemeForegroundColor = System.Drawing.Color.White;
            this.colorSchemeEdit1.Location = new System.Drawing.Point(230, 2);
            this.colorSchemeEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.colorSchemeEdit1.Name = "colorSchemeEdit1";
            this.colorSchemeEdit1.Size = new System.Drawing.Size(23, 23);
            this.colorSchemeEdit1.TabIndex = 4;
            this.colorSchemeEdit1.TabStop = false;
            this.colorSchemeEdit1.ColorSchemeChanged += new System.EventHandler(this.colorSchemeEdit1_ColorSchemeChanged);
            // 
            // diceEvaluatorStackPanel1
            // 
            this.diceEvaluatorStackPanel1.AutoSize = true;
            this.diceEvaluatorStackPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.diceEvaluatorStackPanel1.Location = new System.Drawing.Point(4, 107);
            this.diceEvaluatorStackPanel1.MinimumSize = new System.Drawing.Size(278, 0);
            this.diceEvaluatorStackPanel1.Name = "diceEvaluatorStackPanel1";
            this.diceEvaluatorStackPanel1.Size = new System.Drawing.Size(278, 0);
            this.diceEvaluatorStackPanel1.TabIndex = 9;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // DicePoolEdit
            // 
            this.AllowDrop = true;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.diceEvaluatorStackPanel1);
            this.Controls.Add(this.m_dicePoolPanel);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(286, 107);
            this.Name = "DicePoolEdit";
            this.Size = new System.Drawing.Size(285, 110);
            this.Click += new System.EventHandler(this.DicePoolEditPanel_Click);
            this.m_dicePoolPanel.ResumeLayout(false);
            this.m_dicePoolPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDiePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDiceCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlModifierTotal.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPoolName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        private DevExpress.XtraEditors.SpinEdit m_ctrlDiceCount;
        private DevExpress.XtraEditors.SpinEdit m_ctrlModifierTotal;
        private Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit colorSchemeEdit1;
        private System.Windows.Forms.PictureBox m_ctrlDiePicture;
        private ExtendedDotNET.Controls.Panels.Panel m_dicePoolPanel;
        private DevExpress.XtraEditors.LabelControl labelControlX;
        private ExtendedDotNET.Controls.Panels.Panel panel1;
        private DevExpress.XtraEditors.ButtonEdit btnDelete;
        private DiceEvaluatorStackPanel diceEvaluatorStackPanel1;
        private DevExpress.XtraEditors.TextEdit m_ctrlPoolName;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
	}
}
