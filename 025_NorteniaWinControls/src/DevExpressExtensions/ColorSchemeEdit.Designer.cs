namespace Nortenia.WinControls.DevExpressExtensions
{
  partial class ColorSchemeEdit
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

    private void InitializeComponent()
    {
      DevExpress.Utils.SerializableAppearanceObject foreButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject backButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
      this.btnForeColor = new DevExpress.XtraEditors.ColorEdit();
      this.btnBackColor = new DevExpress.XtraEditors.ColorEdit();
      ((System.ComponentModel.ISupportInitialize)(this.btnForeColor.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBackColor.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnForeColor
      // 
      this.btnForeColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                 | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.btnForeColor.EditValue = System.Drawing.Color.Empty;
      this.btnForeColor.Location = new System.Drawing.Point(0, 0);
      this.btnForeColor.Name = "btnForeColor";
      this.btnForeColor.Properties.Appearance.BorderColor = System.Drawing.Color.Black;
      this.btnForeColor.Properties.Appearance.Options.UseBorderColor = true;
      this.btnForeColor.Properties.AutoHeight = false;
      this.btnForeColor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      foreButtonAppearance.BackColor = System.Drawing.Color.SeaShell;
      foreButtonAppearance.Options.UseBackColor = true;
      this.btnForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), foreButtonAppearance, "", null, null, true)});
      this.btnForeColor.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      this.btnForeColor.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      this.btnForeColor.Properties.ShowSystemColors = false;
      this.btnForeColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.btnForeColor.Size = new System.Drawing.Size(16, 16);
      this.btnForeColor.TabIndex = 2;
      this.btnForeColor.ColorChanged += new System.EventHandler(this.btnForeColor_ColorChanged);
      // 
      // btnBackColor
      // 
      this.btnBackColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                 | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.btnBackColor.EditValue = System.Drawing.Color.Empty;
      this.btnBackColor.Location = new System.Drawing.Point(9, 9);
      this.btnBackColor.Name = "btnBackColor";
      this.btnBackColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.btnBackColor.Properties.Appearance.BorderColor = System.Drawing.Color.Black;
      this.btnBackColor.Properties.Appearance.Options.UseBackColor = true;
      this.btnBackColor.Properties.Appearance.Options.UseBorderColor = true;
      this.btnBackColor.Properties.AutoHeight = false;
      this.btnBackColor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      backButtonAppearance.BackColor = System.Drawing.Color.DarkSlateBlue;
      backButtonAppearance.Options.UseBackColor = true;
      this.btnBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), backButtonAppearance, "", null, null, true)});
      this.btnBackColor.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      this.btnBackColor.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      this.btnBackColor.Properties.ShowSystemColors = false;
      this.btnBackColor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.btnBackColor.Size = new System.Drawing.Size(16, 16);
      this.btnBackColor.TabIndex = 3;
      this.btnBackColor.ColorChanged += new System.EventHandler(this.btnBackColor_ColorChanged);
      // 
      // ColorSchemeEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnForeColor);
      this.Controls.Add(this.btnBackColor);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "ColorSchemeEdit";
      this.Size = new System.Drawing.Size(24, 24);
      ((System.ComponentModel.ISupportInitialize)(this.btnForeColor.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnBackColor.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.ColorEdit btnForeColor;
    private DevExpress.XtraEditors.ColorEdit btnBackColor;
  }
}
