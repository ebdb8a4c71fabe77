using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Nortenia.CyvoBex.Characters
{
  partial class CharacterForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterForm));
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      this.m_visionRangeLabel = new DevExpress.XtraEditors.LabelControl();
      this.m_visionRangeEdit = new DevExpress.XtraEditors.SpinEdit();
      this.m_ctrlVision = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.panelSaveCancelButton = new System.Windows.Forms.Panel();
      this.btnSave = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.panelCloseButton = new System.Windows.Forms.Panel();
      this.m_portraitImageSelector = new Nortenia.WinControls.DevExpressExtensions.ImageSelector();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.m_ctrlName = new DevExpress.XtraEditors.TextEdit();
      this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
      this.tabPageBasics = new DevExpress.XtraTab.XtraTabPage();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tabPageMapToken = new DevExpress.XtraTab.XtraTabPage();
      this.panel2 = new System.Windows.Forms.Panel();
      this.m_tokenImageSelector = new Nortenia.WinControls.DevExpressExtensions.ImageSelector();
      this.m_ctrlSize = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.tabPageNotes = new DevExpress.XtraTab.XtraTabPage();
      this.panel3 = new System.Windows.Forms.Panel();
      this.imageListBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
      ((System.ComponentModel.ISupportInitialize)(this.m_visionRangeEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlVision.Properties)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.panelSaveCancelButton.SuspendLayout();
      this.panelCloseButton.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
      this.xtraTabControl1.SuspendLayout();
      this.tabPageBasics.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tabPageMapToken.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlSize.Properties)).BeginInit();
      this.tabPageNotes.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.btnClose.Appearance.Options.UseFont = true;
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnClose.Location = new System.Drawing.Point(152, 6);
      this.btnClose.Margin = new System.Windows.Forms.Padding(6);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(88, 33);
      this.btnClose.TabIndex = 15;
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnSaveClose_Click);
      // 
      // m_visionRangeLabel
      // 
      this.m_visionRangeLabel.Appearance.Font = new System.Drawing.Font("Gill Sans MT", 9F);
      this.m_visionRangeLabel.Appearance.ForeColor = System.Drawing.Color.White;
      this.m_visionRangeLabel.Appearance.Options.UseFont = true;
      this.m_visionRangeLabel.Appearance.Options.UseForeColor = true;
      this.m_visionRangeLabel.Location = new System.Drawing.Point(159, 283);
      this.m_visionRangeLabel.Margin = new System.Windows.Forms.Padding(6);
      this.m_visionRangeLabel.Name = "m_visionRangeLabel";
      this.m_visionRangeLabel.Size = new System.Drawing.Size(110, 18);
      this.m_visionRangeLabel.TabIndex = 28;
      this.m_visionRangeLabel.Text = "Radius in grid squares:";
      this.m_visionRangeLabel.Visible = false;
      // 
      // m_visionRangeEdit
      // 
      this.m_visionRangeEdit.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
      this.m_visionRangeEdit.Location = new System.Drawing.Point(278, 283);
      this.m_visionRangeEdit.Name = "m_visionRangeEdit";
      this.m_visionRangeEdit.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_visionRangeEdit.Properties.Appearance.Options.UseBackColor = true;
      this.m_visionRangeEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.m_visionRangeEdit.Properties.IsFloatValue = false;
      this.m_visionRangeEdit.Properties.Mask.EditMask = "N00";
      this.m_visionRangeEdit.Size = new System.Drawing.Size(43, 20);
      this.m_visionRangeEdit.TabIndex = 27;
      this.m_visionRangeEdit.Visible = false;
      // 
      // m_ctrlVision
      // 
      this.m_ctrlVision.EditValue = "Normal";
      this.m_ctrlVision.Location = new System.Drawing.Point(198, 358);
      this.m_ctrlVision.Name = "m_ctrlVision";
      this.m_ctrlVision.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_ctrlVision.Properties.Appearance.Options.UseBackColor = true;
      this.m_ctrlVision.Properties.BorderStyle = BorderStyles.Office2003;
      this.m_ctrlVision.Properties.Buttons.AddRange(new EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.m_ctrlVision.Properties.Items.AddRange(new object[] {
            "Normal",
            "Low-light (sees farther in low light)",
            "Darkvision (sees in absolute darkness)",
            "Tremorsense"});
      this.m_ctrlVision.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.m_ctrlVision.Size = new System.Drawing.Size(159, 20);
      this.m_ctrlVision.TabIndex = 26;
      // 
      // labelControl6
      // 
      this.labelControl6.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.labelControl6.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl6.Appearance.Options.UseFont = true;
      this.labelControl6.Appearance.Options.UseForeColor = true;
      this.labelControl6.Location = new System.Drawing.Point(198, 334);
      this.labelControl6.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl6.Name = "labelControl6";
      this.labelControl6.Size = new System.Drawing.Size(51, 24);
      this.labelControl6.TabIndex = 25;
      this.labelControl6.Text = "Vision:";
      // 
      // labelControl5
      // 
      this.labelControl5.Appearance.Font = new System.Drawing.Font("Gill Sans MT", 9F);
      this.labelControl5.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl5.Appearance.Options.UseFont = true;
      this.labelControl5.Appearance.Options.UseForeColor = true;
      this.labelControl5.Location = new System.Drawing.Point(97, 339);
      this.labelControl5.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(68, 18);
      this.labelControl5.TabIndex = 24;
      this.labelControl5.Text = "(grid squares)";
      // 
      // panelButtons
      // 
      this.panelButtons.BackColor = System.Drawing.Color.Transparent;
      this.panelButtons.Controls.Add(this.panelSaveCancelButton);
      this.panelButtons.Controls.Add(this.panelCloseButton);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButtons.Location = new System.Drawing.Point(0, 314);
      this.panelButtons.Margin = new System.Windows.Forms.Padding(6);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(424, 46);
      this.panelButtons.TabIndex = 21;
      // 
      // panelSaveCancelButton
      // 
      this.panelSaveCancelButton.Controls.Add(this.btnSave);
      this.panelSaveCancelButton.Controls.Add(this.btnCancel);
      this.panelSaveCancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelSaveCancelButton.Location = new System.Drawing.Point(0, 0);
      this.panelSaveCancelButton.Name = "panelSaveCancelButton";
      this.panelSaveCancelButton.Size = new System.Drawing.Size(424, 46);
      this.panelSaveCancelButton.TabIndex = 16;
      // 
      // btnSave
      // 
      this.btnSave.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.btnSave.Appearance.Options.UseFont = true;
      this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnSave.Location = new System.Drawing.Point(99, 4);
      this.btnSave.Margin = new System.Windows.Forms.Padding(6);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(88, 33);
      this.btnSave.TabIndex = 16;
      this.btnSave.Text = "Save";
      this.btnSave.Click += new System.EventHandler(this.btnSaveClose_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.btnCancel.Appearance.Options.UseFont = true;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(211, 6);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(88, 33);
      this.btnCancel.TabIndex = 17;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // panelCloseButton
      // 
      this.panelCloseButton.Controls.Add(this.btnClose);
      this.panelCloseButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelCloseButton.Location = new System.Drawing.Point(0, 0);
      this.panelCloseButton.Name = "panelCloseButton";
      this.panelCloseButton.Size = new System.Drawing.Size(424, 46);
      this.panelCloseButton.TabIndex = 17;
      // 
      // m_portraitImageSelector
      // 
      this.m_portraitImageSelector.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_portraitImageSelector.Appearance.BackColor2 = System.Drawing.Color.OldLace;
      this.m_portraitImageSelector.Appearance.Font = new System.Drawing.Font("Gill Sans MT", 11.25F);
      this.m_portraitImageSelector.Appearance.Options.UseBackColor = true;
      this.m_portraitImageSelector.Appearance.Options.UseFont = true;
      this.m_portraitImageSelector.AutoScale = true;
      this.m_portraitImageSelector.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_portraitImageSelector.DefaultImage = null;
      this.m_portraitImageSelector.HandleErrors = true;
      this.m_portraitImageSelector.Location = new System.Drawing.Point(97, 87);
      this.m_portraitImageSelector.Margin = new System.Windows.Forms.Padding(6);
      this.m_portraitImageSelector.MaxBytes = 1024000;
      this.m_portraitImageSelector.MaxSize = new System.Drawing.Size(300, 300);
      this.m_portraitImageSelector.Name = "m_portraitImageSelector";
      this.m_portraitImageSelector.NullText = "Click to select image...";
      this.m_portraitImageSelector.PromptText = "a portrait";
      this.m_portraitImageSelector.ReadOnly = false;
      this.m_portraitImageSelector.Size = new System.Drawing.Size(200, 200);
      this.m_portraitImageSelector.TabIndex = 19;
      this.m_portraitImageSelector.ImageChanged += new System.EventHandler(this.m_portraitImageSelector_ImageChanged);
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.labelControl2.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl2.Appearance.Options.UseFont = true;
      this.labelControl2.Appearance.Options.UseForeColor = true;
      this.labelControl2.Location = new System.Drawing.Point(18, 87);
      this.labelControl2.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(62, 24);
      this.labelControl2.TabIndex = 11;
      this.labelControl2.Text = "Portrait:";
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Appearance.Options.UseForeColor = true;
      this.labelControl1.Location = new System.Drawing.Point(30, 26);
      this.labelControl1.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(50, 24);
      this.labelControl1.TabIndex = 10;
      this.labelControl1.Text = "Name:";
      // 
      // m_ctrlName
      // 
      this.m_ctrlName.Location = new System.Drawing.Point(97, 22);
      this.m_ctrlName.Margin = new System.Windows.Forms.Padding(6);
      this.m_ctrlName.Name = "m_ctrlName";
      this.m_ctrlName.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_ctrlName.Properties.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.m_ctrlName.Properties.Appearance.Options.UseBackColor = true;
      this.m_ctrlName.Properties.Appearance.Options.UseFont = true;
      this.m_ctrlName.Properties.BorderStyle = BorderStyles.Style3D;
      this.m_ctrlName.Properties.ValidateOnEnterKey = true;
      this.m_ctrlName.Size = new System.Drawing.Size(200, 32);
      this.m_ctrlName.TabIndex = 9;
      this.m_ctrlName.Validated += new System.EventHandler(this.m_ctrlName_Validated);
      // 
      // xtraTabControl1
      // 
      this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.DimGray;
      this.xtraTabControl1.Appearance.Options.UseBackColor = true;
      this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
      this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
      this.xtraTabControl1.Name = "xtraTabControl1";
      this.xtraTabControl1.SelectedTabPage = this.tabPageBasics;
      this.xtraTabControl1.Size = new System.Drawing.Size(424, 314);
      this.xtraTabControl1.TabIndex = 29;
      this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBasics,
            this.tabPageMapToken,
            this.tabPageNotes});
      // 
      // tabPageBasics
      // 
      this.tabPageBasics.Controls.Add(this.panel1);
      this.tabPageBasics.Controls.Add(this.m_ctrlVision);
      this.tabPageBasics.Controls.Add(this.labelControl6);
      this.tabPageBasics.Controls.Add(this.labelControl5);
      this.tabPageBasics.Name = "tabPageBasics";
      this.tabPageBasics.Size = new System.Drawing.Size(395, 307);
      this.tabPageBasics.Text = "Basics";
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.DimGray;
      this.panel1.Controls.Add(this.labelControl1);
      this.panel1.Controls.Add(this.labelControl2);
      this.panel1.Controls.Add(this.m_ctrlName);
      this.panel1.Controls.Add(this.m_portraitImageSelector);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(395, 307);
      this.panel1.TabIndex = 29;
      // 
      // tabPageMapToken
      // 
      this.tabPageMapToken.Appearance.PageClient.BackColor = System.Drawing.Color.DimGray;
      this.tabPageMapToken.Appearance.PageClient.Options.UseBackColor = true;
      this.tabPageMapToken.Controls.Add(this.panel2);
      this.tabPageMapToken.Controls.Add(this.m_visionRangeEdit);
      this.tabPageMapToken.Controls.Add(this.m_visionRangeLabel);
      this.tabPageMapToken.Name = "tabPageMapToken";
      this.tabPageMapToken.Size = new System.Drawing.Size(395, 307);
      this.tabPageMapToken.Text = "Map Token";
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.DimGray;
      this.panel2.Controls.Add(this.m_tokenImageSelector);
      this.panel2.Controls.Add(this.m_ctrlSize);
      this.panel2.Controls.Add(this.labelControl4);
      this.panel2.Controls.Add(this.labelControl3);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(395, 307);
      this.panel2.TabIndex = 33;
      // 
      // m_tokenImageSelector
      // 
      this.m_tokenImageSelector.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_tokenImageSelector.Appearance.BackColor2 = System.Drawing.Color.OldLace;
      this.m_tokenImageSelector.Appearance.Font = new System.Drawing.Font("Gill Sans MT", 11.25F);
      this.m_tokenImageSelector.Appearance.Options.UseBackColor = true;
      this.m_tokenImageSelector.Appearance.Options.UseFont = true;
      this.m_tokenImageSelector.AutoScale = true;
      this.m_tokenImageSelector.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_tokenImageSelector.DefaultImage = null;
      this.m_tokenImageSelector.HandleErrors = true;
      this.m_tokenImageSelector.Location = new System.Drawing.Point(114, 18);
      this.m_tokenImageSelector.Margin = new System.Windows.Forms.Padding(6);
      this.m_tokenImageSelector.MaxBytes = 1024000;
      this.m_tokenImageSelector.MaxSize = new System.Drawing.Size(300, 300);
      this.m_tokenImageSelector.Name = "m_tokenImageSelector";
      this.m_tokenImageSelector.NullText = "Click to select image...";
      this.m_tokenImageSelector.PromptText = "a map token";
      this.m_tokenImageSelector.ReadOnly = false;
      this.m_tokenImageSelector.Size = new System.Drawing.Size(200, 200);
      this.m_tokenImageSelector.TabIndex = 30;
      this.m_tokenImageSelector.ImageChanged += new System.EventHandler(this.m_tokenImageSelector_ImageChanged);
      // 
      // m_ctrlSize
      // 
      this.m_ctrlSize.EditValue = "Medium (1 x 1)";
      this.m_ctrlSize.Location = new System.Drawing.Point(117, 241);
      this.m_ctrlSize.Name = "m_ctrlSize";
      this.m_ctrlSize.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
      this.m_ctrlSize.Properties.Appearance.Options.UseBackColor = true;
      this.m_ctrlSize.Properties.BorderStyle = BorderStyles.Office2003;
      this.m_ctrlSize.Properties.Buttons.AddRange(new EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.m_ctrlSize.Properties.Items.AddRange(new object[] {
            "Fine (0.1 x 0.1)",
            "Diminutive (0.2 x 0.2)",
            "Tiny (0.5 x 0.5)",
            "Small (1 x 1)",
            "Medium (1 x 1)",
            "Large (2 x 2)",
            "Huge (3 x 3)",
            "Gargantuan (4 x 4)",
            "Colossal ( 6x 6)"});
      this.m_ctrlSize.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.m_ctrlSize.Size = new System.Drawing.Size(197, 20);
      this.m_ctrlSize.TabIndex = 32;
      this.m_ctrlSize.SelectedValueChanged += new System.EventHandler(this.m_ctrlSize_SelectedValueChanged);
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.labelControl4.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl4.Appearance.Options.UseFont = true;
      this.labelControl4.Appearance.Options.UseForeColor = true;
      this.labelControl4.Location = new System.Drawing.Point(70, 236);
      this.labelControl4.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(32, 24);
      this.labelControl4.TabIndex = 31;
      this.labelControl4.Text = "Size:";
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.labelControl3.Appearance.ForeColor = System.Drawing.Color.White;
      this.labelControl3.Appearance.Options.UseFont = true;
      this.labelControl3.Appearance.Options.UseForeColor = true;
      this.labelControl3.Location = new System.Drawing.Point(13, 18);
      this.labelControl3.Margin = new System.Windows.Forms.Padding(6);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(89, 24);
      this.labelControl3.TabIndex = 29;
      this.labelControl3.Text = "Map Token:";
      // 
      // tabPageNotes
      // 
      this.tabPageNotes.Appearance.PageClient.BackColor = System.Drawing.Color.DimGray;
      this.tabPageNotes.Appearance.PageClient.Options.UseBackColor = true;
      this.tabPageNotes.Controls.Add(this.panel3);
      this.tabPageNotes.Name = "tabPageNotes";
      this.tabPageNotes.Size = new System.Drawing.Size(395, 307);
      this.tabPageNotes.Text = "Notes";
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.DimGray;
      this.panel3.Controls.Add(this.imageListBoxControl1);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(395, 307);
      this.panel3.TabIndex = 0;
      // 
      // imageListBoxControl1
      // 
      this.imageListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.imageListBoxControl1.Location = new System.Drawing.Point(0, 0);
      this.imageListBoxControl1.Name = "imageListBoxControl1";
      this.imageListBoxControl1.Size = new System.Drawing.Size(395, 307);
      this.imageListBoxControl1.TabIndex = 0;
      // 
      // CharacterForm
      // 
      this.AcceptButton = this.btnClose;
      this.Appearance.BackColor = System.Drawing.Color.DimGray;
      this.Appearance.Font = new System.Drawing.Font("Poor Richard", 15.75F);
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(424, 360);
      this.Controls.Add(this.xtraTabControl1);
      this.Controls.Add(this.panelButtons);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(6);
      this.MaximizeBox = false;
      this.Name = "CharacterForm";
      this.Text = "Character";
      this.Load += new System.EventHandler(this.CharacterForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.m_visionRangeEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlVision.Properties)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.panelSaveCancelButton.ResumeLayout(false);
      this.panelCloseButton.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
      this.xtraTabControl1.ResumeLayout(false);
      this.tabPageBasics.ResumeLayout(false);
      this.tabPageBasics.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tabPageMapToken.ResumeLayout(false);
      this.tabPageMapToken.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlSize.Properties)).EndInit();
      this.tabPageNotes.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TextEdit m_ctrlName;
    private Nortenia.WinControls.DevExpressExtensions.ImageSelector m_portraitImageSelector;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Panel panelSaveCancelButton;
    private System.Windows.Forms.Panel panelCloseButton;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.ComboBoxEdit m_ctrlVision;
    private DevExpress.XtraEditors.SpinEdit m_visionRangeEdit;
    private DevExpress.XtraEditors.LabelControl m_visionRangeLabel;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage tabPageBasics;
    private System.Windows.Forms.Panel panel1;
    private DevExpress.XtraTab.XtraTabPage tabPageMapToken;
    private Nortenia.WinControls.DevExpressExtensions.ImageSelector m_tokenImageSelector;
    private DevExpress.XtraEditors.ComboBoxEdit m_ctrlSize;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private System.Windows.Forms.Panel panel2;
    private DevExpress.XtraTab.XtraTabPage tabPageNotes;
    private System.Windows.Forms.Panel panel3;
    private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl1;
  }
}
