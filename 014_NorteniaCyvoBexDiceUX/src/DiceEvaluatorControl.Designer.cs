namespace Nortenia.CyvoBex.DiceUX
{
  partial class DiceEvaluatorControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_ctrlIcon = new System.Windows.Forms.PictureBox();
      this.m_ctrlWhichDice = new DevExpress.XtraEditors.CheckedComboBoxEdit();
      this.m_ctrlLabel = new DevExpress.XtraEditors.LabelControl();
      this.popupContextMenu = new DevExpress.XtraBars.PopupMenu( this.components );
      this.barButtonItemRemove = new DevExpress.XtraBars.BarButtonItem();
      this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
      this.m_ctrlHowMany = new DevExpress.XtraEditors.SpinEdit();
      this.m_ctrlHowManyLabel = new DevExpress.XtraEditors.LabelControl();
      this.m_ctrlWhichDiceLabel = new DevExpress.XtraEditors.LabelControl();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider( this.components );
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlIcon ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlWhichDice.Properties ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.popupContextMenu ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.barManager1 ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlHowMany.Properties ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.errorProvider1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // m_ctrlIcon
      // 
      this.m_ctrlIcon.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.m_ctrlIcon.ErrorImage = null;
      this.m_ctrlIcon.Location = new System.Drawing.Point( 2, 5 );
      this.m_ctrlIcon.Margin = new System.Windows.Forms.Padding( 0 );
      this.m_ctrlIcon.Name = "m_ctrlIcon";
      this.m_ctrlIcon.Size = new System.Drawing.Size( 32, 32 );
      this.m_ctrlIcon.TabIndex = 0;
      this.m_ctrlIcon.TabStop = false;
      // 
      // m_ctrlWhichDice
      // 
      this.m_ctrlWhichDice.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.m_ctrlWhichDice.EditValue = "";
      this.m_ctrlWhichDice.Location = new System.Drawing.Point( 83, 16 );
      this.m_ctrlWhichDice.Margin = new System.Windows.Forms.Padding( 4 );
      this.m_ctrlWhichDice.Name = "m_ctrlWhichDice";
      this.m_ctrlWhichDice.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )
      } );
      this.m_ctrlWhichDice.Properties.DropDownRows = 10;
      this.m_ctrlWhichDice.Properties.SelectAllItemVisible = false;
      this.m_ctrlWhichDice.Properties.ShowPopupCloseButton = false;
      this.m_ctrlWhichDice.Properties.ValidateOnEnterKey = true;
      this.m_ctrlWhichDice.Size = new System.Drawing.Size( 104, 20 );
      this.m_ctrlWhichDice.TabIndex = 2;
      this.m_ctrlWhichDice.EditValueChanged += new System.EventHandler( this.m_ctrlWhichDice_EditValueChanged );
      // 
      // m_ctrlLabel
      // 
      this.m_ctrlLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.m_ctrlLabel.Appearance.Font = new System.Drawing.Font( "Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
      this.m_ctrlLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.m_ctrlLabel.Location = new System.Drawing.Point( 37, 19 );
      this.m_ctrlLabel.Name = "m_ctrlLabel";
      this.m_ctrlLabel.Size = new System.Drawing.Size( 36, 15 );
      this.m_ctrlLabel.TabIndex = 4;
      this.m_ctrlLabel.Text = "Spawn";
      // 
      // popupContextMenu
      // 
      this.popupContextMenu.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[]
      {
        new DevExpress.XtraBars.LinkPersistInfo( this.barButtonItemRemove )
      } );
      this.popupContextMenu.Manager = this.barManager1;
      this.popupContextMenu.Name = "popupContextMenu";
      // 
      // barButtonItemRemove
      // 
      this.barButtonItemRemove.Caption = "Remove";
      this.barButtonItemRemove.Glyph = Properties.Resources.img_Erase_16x16;
      this.barButtonItemRemove.Id = 0;
      this.barButtonItemRemove.Name = "barButtonItemRemove";
      this.barButtonItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barButtonItemRemove_ItemClick );
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add( this.barDockControlTop );
      this.barManager1.DockControls.Add( this.barDockControlBottom );
      this.barManager1.DockControls.Add( this.barDockControlLeft );
      this.barManager1.DockControls.Add( this.barDockControlRight );
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[]
      {
        this.barButtonItemRemove,
        this.barButtonItem1
      } );
      this.barManager1.MaxItemId = 2;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point( 2, 2 );
      this.barDockControlTop.Size = new System.Drawing.Size( 273, 0 );
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point( 2, 40 );
      this.barDockControlBottom.Size = new System.Drawing.Size( 273, 0 );
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point( 2, 2 );
      this.barDockControlLeft.Size = new System.Drawing.Size( 0, 38 );
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point( 275, 2 );
      this.barDockControlRight.Size = new System.Drawing.Size( 0, 38 );
      // 
      // barButtonItem1
      // 
      this.barButtonItem1.Caption = "barButtonItemRemove";
      this.barButtonItem1.Id = 1;
      this.barButtonItem1.Name = "barButtonItem1";
      // 
      // m_ctrlHowMany
      // 
      this.m_ctrlHowMany.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.m_ctrlHowMany.EditValue = new decimal( new int[] { 0, 0, 0, 0 } );
      this.m_ctrlHowMany.Location = new System.Drawing.Point( 194, 16 );
      this.m_ctrlHowMany.MenuManager = this.barManager1;
      this.m_ctrlHowMany.Name = "m_ctrlHowMany";
      this.m_ctrlHowMany.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.m_ctrlHowMany.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton()
      } );
      this.m_ctrlHowMany.Properties.IsFloatValue = false;
      this.m_ctrlHowMany.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
      this.m_ctrlHowMany.Properties.NullText = "No Limit";
      this.m_ctrlHowMany.Properties.ValidateOnEnterKey = true;
      this.m_ctrlHowMany.Size = new System.Drawing.Size( 74, 20 );
      this.m_ctrlHowMany.TabIndex = 5;
      this.m_ctrlHowMany.Validating += new System.ComponentModel.CancelEventHandler( this.m_ctrlHowMany_Validating );
      this.m_ctrlHowMany.Validated += new System.EventHandler( this.m_ctrlHowMany_Validated );
      // 
      // m_ctrlHowManyLabel
      // 
      this.m_ctrlHowManyLabel.Appearance.Font = new System.Drawing.Font( "Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
      this.m_ctrlHowManyLabel.Location = new System.Drawing.Point( 194, 2 );
      this.m_ctrlHowManyLabel.Margin = new System.Windows.Forms.Padding( 0 );
      this.m_ctrlHowManyLabel.Name = "m_ctrlHowManyLabel";
      this.m_ctrlHowManyLabel.Size = new System.Drawing.Size( 51, 11 );
      this.m_ctrlHowManyLabel.TabIndex = 6;
      this.m_ctrlHowManyLabel.Text = "How Many?";
      this.m_ctrlHowManyLabel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
      // 
      // m_ctrlWhichDiceLabel
      // 
      this.m_ctrlWhichDiceLabel.Appearance.Font = new System.Drawing.Font( "Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
      this.m_ctrlWhichDiceLabel.Location = new System.Drawing.Point( 83, 2 );
      this.m_ctrlWhichDiceLabel.Margin = new System.Windows.Forms.Padding( 0 );
      this.m_ctrlWhichDiceLabel.Name = "m_ctrlWhichDiceLabel";
      this.m_ctrlWhichDiceLabel.Size = new System.Drawing.Size( 49, 11 );
      this.m_ctrlWhichDiceLabel.TabIndex = 7;
      this.m_ctrlWhichDiceLabel.Text = "Which Dice?";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // DiceEvaluatorControl
      // 
      this.Appearance.BorderColor = System.Drawing.Color.FromArgb( 216, 206, 190 );
      this.Appearance.Options.UseBorderColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add( this.m_ctrlWhichDiceLabel );
      this.Controls.Add( this.m_ctrlHowManyLabel );
      this.Controls.Add( this.m_ctrlHowMany );
      this.Controls.Add( this.m_ctrlLabel );
      this.Controls.Add( this.m_ctrlWhichDice );
      this.Controls.Add( this.m_ctrlIcon );
      this.Controls.Add( this.barDockControlLeft );
      this.Controls.Add( this.barDockControlRight );
      this.Controls.Add( this.barDockControlBottom );
      this.Controls.Add( this.barDockControlTop );
      this.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      this.MinimumSize = new System.Drawing.Size( 277, 42 );
      this.Name = "DiceEvaluatorControl";
      this.Padding = new System.Windows.Forms.Padding( 2 );
      this.barManager1.SetPopupContextMenu( this, this.popupContextMenu );
      this.Size = new System.Drawing.Size( 277, 42 );
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlIcon ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlWhichDice.Properties ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.popupContextMenu ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.barManager1 ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlHowMany.Properties ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize) ( this.errorProvider1 ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.PictureBox m_ctrlIcon;
    private DevExpress.XtraEditors.CheckedComboBoxEdit m_ctrlWhichDice;
    private DevExpress.XtraEditors.LabelControl m_ctrlLabel;
    private DevExpress.XtraBars.PopupMenu popupContextMenu;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem barButtonItemRemove;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraEditors.SpinEdit m_ctrlHowMany;
    private DevExpress.XtraEditors.LabelControl m_ctrlWhichDiceLabel;
    private DevExpress.XtraEditors.LabelControl m_ctrlHowManyLabel;
    private System.Windows.Forms.ErrorProvider errorProvider1;
  }
}
