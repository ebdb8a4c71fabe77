namespace Nortenia.CyvoBex.DiceUX
{
	partial class DiceRollEdit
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
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DiceRollEdit ) );
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroupDiceSets = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPolyhedral = new DevExpress.XtraTab.XtraTabPage();
			this.btnD4 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD6 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD8 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD10 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD00 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD12 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD20 = new DevExpress.XtraEditors.SimpleButton();
			this.m_ctrlColorSchemeEdit = new Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit();
			this.tabUncommon = new DevExpress.XtraTab.XtraTabPage();
			this.btnAdHocDie = new DevExpress.XtraEditors.SpinEdit();
			this.btnD3 = new DevExpress.XtraEditors.SimpleButton();
			this.colorSchemeEdit1 = new Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit();
			this.btnD2 = new DevExpress.XtraEditors.SimpleButton();
			this.btnD30 = new DevExpress.XtraEditors.SimpleButton();
			this.btnDF = new DevExpress.XtraEditors.SimpleButton();
			this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.btnEvaluatorSum = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorCountSuccesses = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorSpawn = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorReroll = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorKeep = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorDrop = new DevExpress.XtraEditors.SimpleButton();
			this.navBarGroupEvaluators = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItemDropDice = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemKeepDice = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemSpawnDice = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemRerollDice = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemD4 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemD6 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemExplodeDice = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemD8 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemD10 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemD12 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem5 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemDiceSum = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemCountSuccesses = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItemSortDice = new DevExpress.XtraNavBar.NavBarItem();
			this.m_dicePoolsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.m_ctrlDiceRollName = new DevExpress.XtraEditors.TextEdit();
			this.panelName = new DevExpress.XtraEditors.PanelControl();
			this.diceEvaluatorStackPanel1 = new Nortenia.CyvoBex.DiceUX.DiceEvaluatorStackPanel();
			this.m_ctrlRollEvaluatorsGroup = new DevExpress.XtraEditors.GroupControl();
			this.m_panelContent = new System.Windows.Forms.Panel();
			this.btnEvaluatorSortLH = new DevExpress.XtraEditors.SimpleButton();
			this.btnEvaluatorSortHL = new DevExpress.XtraEditors.SimpleButton();
			( (System.ComponentModel.ISupportInitialize) ( this.navBarControl1 ) ).BeginInit();
			this.navBarControl1.SuspendLayout();
			this.navBarGroupControlContainer2.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.xtraTabControl1 ) ).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabPolyhedral.SuspendLayout();
			this.tabUncommon.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnAdHocDie.Properties ) ).BeginInit();
			this.navBarGroupControlContainer3.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlDiceRollName.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.panelName ) ).BeginInit();
			this.panelName.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlRollEvaluatorsGroup ) ).BeginInit();
			this.m_ctrlRollEvaluatorsGroup.SuspendLayout();
			this.m_panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.navBarGroupDiceSets;
			this.navBarControl1.AllowDrop = false;
			this.navBarControl1.ContentButtonHint = null;
			this.navBarControl1.Controls.Add( this.navBarGroupControlContainer2 );
			this.navBarControl1.Controls.Add( this.navBarGroupControlContainer3 );
			this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Right;
			this.navBarControl1.Groups.AddRange( new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupDiceSets,
            this.navBarGroupEvaluators} );
			this.navBarControl1.Items.AddRange( new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemD4,
            this.navBarItemD6,
            this.navBarItem1,
            this.navBarItemExplodeDice,
            this.navBarItemD8,
            this.navBarItemD10,
            this.navBarItemD12,
            this.navBarItem5,
            this.navBarItemDropDice,
            this.navBarItemKeepDice,
            this.navBarItemSpawnDice,
            this.navBarItemRerollDice,
            this.navBarItemDiceSum,
            this.navBarItemCountSuccesses,
            this.navBarItemSortDice} );
			this.navBarControl1.Location = new System.Drawing.Point( 309, 0 );
			this.navBarControl1.MinimumSize = new System.Drawing.Size( 209, 443 );
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.OptionsNavPane.ExpandedWidth = 209;
			this.navBarControl1.Size = new System.Drawing.Size( 209, 500 );
			this.navBarControl1.StoreDefaultPaintStyleName = true;
			this.navBarControl1.TabIndex = 0;
			// 
			// navBarGroupDiceSets
			// 
			this.navBarGroupDiceSets.Caption = "Dice Sets";
			this.navBarGroupDiceSets.ControlContainer = this.navBarGroupControlContainer2;
			this.navBarGroupDiceSets.Expanded = true;
			this.navBarGroupDiceSets.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
			this.navBarGroupDiceSets.GroupClientHeight = 270;
			this.navBarGroupDiceSets.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroupDiceSets.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Die_32x32;
			this.navBarGroupDiceSets.Name = "navBarGroupDiceSets";
			this.navBarGroupDiceSets.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Die_16x16;
			// 
			// navBarGroupControlContainer2
			// 
			this.navBarGroupControlContainer2.Controls.Add( this.xtraTabControl1 );
			this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
			this.navBarGroupControlContainer2.Size = new System.Drawing.Size( 201, 266 );
			this.navBarGroupControlContainer2.TabIndex = 1;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			this.xtraTabControl1.Location = new System.Drawing.Point( 0, 0 );
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabPolyhedral;
			this.xtraTabControl1.Size = new System.Drawing.Size( 201, 266 );
			this.xtraTabControl1.TabIndex = 7;
			this.xtraTabControl1.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPolyhedral,
            this.tabUncommon} );
			// 
			// tabPolyhedral
			// 
			this.tabPolyhedral.Controls.Add( this.btnD4 );
			this.tabPolyhedral.Controls.Add( this.btnD6 );
			this.tabPolyhedral.Controls.Add( this.btnD8 );
			this.tabPolyhedral.Controls.Add( this.btnD10 );
			this.tabPolyhedral.Controls.Add( this.btnD00 );
			this.tabPolyhedral.Controls.Add( this.btnD12 );
			this.tabPolyhedral.Controls.Add( this.btnD20 );
			this.tabPolyhedral.Controls.Add( this.m_ctrlColorSchemeEdit );
			this.tabPolyhedral.Name = "tabPolyhedral";
			this.tabPolyhedral.Size = new System.Drawing.Size( 172, 260 );
			this.tabPolyhedral.Text = "Polyhedral";
			// 
			// btnD4
			// 
			this.btnD4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD4.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d4_greyscale_64x64;
			this.btnD4.Location = new System.Drawing.Point( 4, 3 );
			this.btnD4.Name = "btnD4";
			this.btnD4.Size = new System.Drawing.Size( 72, 53 );
			toolTipTitleItem1.Text = "Add a Die to the Roll";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Adds the clicked die to the roll.  If it matches an existing pool in both die type and color, it will increase the number of dice in that pool.  Otherwise, it is placed in a new pool.";
			superToolTip1.Items.Add( toolTipTitleItem1 );
			superToolTip1.Items.Add( toolTipItem1 );
			this.btnD4.SuperTip = superToolTip1;
			this.btnD4.TabIndex = 0;
			this.btnD4.Tag = "d4";
			this.btnD4.Text = "d4";
			this.btnD4.ToolTip = "d4";
			this.btnD4.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD6
			// 
			this.btnD6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD6.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD6.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d6_greyscale_64x64;
			this.btnD6.Location = new System.Drawing.Point( 4, 62 );
			this.btnD6.Name = "btnD6";
			this.btnD6.Size = new System.Drawing.Size( 72, 55 );
			this.btnD6.TabIndex = 1;
			this.btnD6.Tag = "d6";
			this.btnD6.Text = "d6";
			this.btnD6.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD8
			// 
			this.btnD8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD8.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD8.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d8_greyscale_64x64;
			this.btnD8.Location = new System.Drawing.Point( 4, 123 );
			this.btnD8.Name = "btnD8";
			this.btnD8.Size = new System.Drawing.Size( 72, 60 );
			this.btnD8.TabIndex = 2;
			this.btnD8.Tag = "d8";
			this.btnD8.Text = "d8";
			this.btnD8.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD10
			// 
			this.btnD10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD10.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD10.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d10_greyscale_64x64;
			this.btnD10.Location = new System.Drawing.Point( 95, 3 );
			this.btnD10.Name = "btnD10";
			this.btnD10.Size = new System.Drawing.Size( 69, 53 );
			this.btnD10.TabIndex = 3;
			this.btnD10.Tag = "d10";
			this.btnD10.Text = "d10";
			this.btnD10.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD00
			// 
			this.btnD00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD00.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD00.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d10_greyscale_64x64;
			this.btnD00.Location = new System.Drawing.Point( 95, 62 );
			this.btnD00.Name = "btnD00";
			this.btnD00.Size = new System.Drawing.Size( 69, 55 );
			this.btnD00.TabIndex = 4;
			this.btnD00.Tag = "d100";
			this.btnD00.Text = "d%";
			this.btnD00.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD12
			// 
			this.btnD12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD12.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD12.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d12_greyscale_64x64;
			this.btnD12.Location = new System.Drawing.Point( 95, 123 );
			this.btnD12.Name = "btnD12";
			this.btnD12.Size = new System.Drawing.Size( 69, 60 );
			this.btnD12.TabIndex = 5;
			this.btnD12.Tag = "d12";
			this.btnD12.Text = "d12";
			this.btnD12.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD20
			// 
			this.btnD20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnD20.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD20.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d20_greyscale_64x64;
			this.btnD20.Location = new System.Drawing.Point( 95, 189 );
			this.btnD20.Name = "btnD20";
			this.btnD20.Size = new System.Drawing.Size( 69, 65 );
			this.btnD20.TabIndex = 6;
			this.btnD20.Tag = "d20";
			this.btnD20.Text = "d20";
			this.btnD20.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// m_ctrlColorSchemeEdit
			// 
			this.m_ctrlColorSchemeEdit.ColorSchemeBackgroundColor = System.Drawing.Color.Firebrick;
			this.m_ctrlColorSchemeEdit.ColorSchemeForegroundColor = System.Drawing.Color.White;
			this.m_ctrlColorSchemeEdit.Location = new System.Drawing.Point( 6, 218 );
			this.m_ctrlColorSchemeEdit.Margin = new System.Windows.Forms.Padding( 0 );
			this.m_ctrlColorSchemeEdit.Name = "m_ctrlColorSchemeEdit";
			this.m_ctrlColorSchemeEdit.Size = new System.Drawing.Size( 32, 32 );
			this.m_ctrlColorSchemeEdit.TabIndex = 6;
			this.m_ctrlColorSchemeEdit.TabStop = false;
			this.m_ctrlColorSchemeEdit.ColorSchemeChanged += new System.EventHandler( this.m_ctrlColorSchemeEdit_ColorSchemeChanged );
			// 
			// tabUncommon
			// 
			this.tabUncommon.Controls.Add( this.btnAdHocDie );
			this.tabUncommon.Controls.Add( this.btnD3 );
			this.tabUncommon.Controls.Add( this.colorSchemeEdit1 );
			this.tabUncommon.Controls.Add( this.btnD2 );
			this.tabUncommon.Controls.Add( this.btnD30 );
			this.tabUncommon.Controls.Add( this.btnDF );
			this.tabUncommon.Name = "tabUncommon";
			this.tabUncommon.Size = new System.Drawing.Size( 172, 260 );
			this.tabUncommon.Text = "Unusual";
			// 
			// btnAdHocDie
			// 
			this.btnAdHocDie.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.btnAdHocDie.Location = new System.Drawing.Point( 6, 157 );
			this.btnAdHocDie.Name = "btnAdHocDie";
			this.btnAdHocDie.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.btnAdHocDie.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 14.25F );
			this.btnAdHocDie.Properties.Appearance.Options.UseFont = true;
			toolTipTitleItem2.Text = "\r\n";
			superToolTip2.Items.Add( toolTipTitleItem2 );
			this.btnAdHocDie.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Any-Sided Die", -1, false, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip2, true)} );
			this.btnAdHocDie.Properties.IsFloatValue = false;
			this.btnAdHocDie.Properties.Mask.EditMask = "N00";
			this.btnAdHocDie.Properties.MaxLength = 3;
			this.btnAdHocDie.Properties.MaxValue = new decimal( new int[] {
            999,
            0,
            0,
            0} );
			this.btnAdHocDie.Properties.MinValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.btnAdHocDie.Properties.NullValuePrompt = "Sides";
			this.btnAdHocDie.Properties.NullValuePromptShowForEmptyValue = true;
			this.btnAdHocDie.Properties.ValidateOnEnterKey = true;
			this.btnAdHocDie.Size = new System.Drawing.Size( 163, 32 );
			toolTipTitleItem3.Text = "Any-sided Die";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Specify the number of sides and click the button to add a die with that number of sides.  \r\n\r\nFor those times you just have to have a d112.";
			superToolTip3.Items.Add( toolTipTitleItem3 );
			superToolTip3.Items.Add( toolTipItem2 );
			this.btnAdHocDie.SuperTip = superToolTip3;
			this.btnAdHocDie.TabIndex = 11;
			this.btnAdHocDie.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.btnDN_ButtonClick );
			this.btnAdHocDie.EditValueChanged += new System.EventHandler( this.btnAdHocDie_EditValueChanged );
			this.btnAdHocDie.TextChanged += new System.EventHandler( this.btnAdHocDie_TextChanged );
			// 
			// btnD3
			// 
			this.btnD3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD3.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d2_greyscale_64x64;
			this.btnD3.Location = new System.Drawing.Point( 95, 76 );
			this.btnD3.Name = "btnD3";
			this.btnD3.Size = new System.Drawing.Size( 74, 65 );
			this.btnD3.TabIndex = 9;
			this.btnD3.Tag = "d3";
			this.btnD3.Text = "d3";
			this.btnD3.ToolTip = "d3";
			this.btnD3.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// colorSchemeEdit1
			// 
			this.colorSchemeEdit1.ColorScheme = ( (Nortenia.Commons.UI.ColorScheme) ( resources.GetObject( "colorSchemeEdit1.ColorScheme" ) ) );
			this.colorSchemeEdit1.ColorSchemeBackgroundColor = System.Drawing.Color.Firebrick;
			this.colorSchemeEdit1.ColorSchemeForegroundColor = System.Drawing.Color.White;
			this.colorSchemeEdit1.Location = new System.Drawing.Point( 6, 218 );
			this.colorSchemeEdit1.Margin = new System.Windows.Forms.Padding( 0 );
			this.colorSchemeEdit1.Name = "colorSchemeEdit1";
			this.colorSchemeEdit1.Size = new System.Drawing.Size( 32, 32 );
			this.colorSchemeEdit1.TabIndex = 8;
			this.colorSchemeEdit1.ColorSchemeChanged += new System.EventHandler( this.m_ctrlColorSchemeEdit_ColorSchemeChanged );
			// 
			// btnD2
			// 
			this.btnD2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD2.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d2_greyscale_64x64;
			this.btnD2.Location = new System.Drawing.Point( 6, 76 );
			this.btnD2.Name = "btnD2";
			this.btnD2.Size = new System.Drawing.Size( 74, 65 );
			this.btnD2.TabIndex = 7;
			this.btnD2.Tag = "d2";
			this.btnD2.Text = "d2 (Coin)";
			this.btnD2.ToolTip = "d2 (Coin)";
			this.btnD2.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnD30
			// 
			this.btnD30.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnD30.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d20_greyscale_64x64;
			this.btnD30.Location = new System.Drawing.Point( 95, 5 );
			this.btnD30.Name = "btnD30";
			this.btnD30.Size = new System.Drawing.Size( 74, 65 );
			this.btnD30.TabIndex = 6;
			this.btnD30.Tag = "d30";
			this.btnD30.Text = "d30";
			this.btnD30.ToolTip = "d30";
			this.btnD30.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// btnDF
			// 
			this.btnDF.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnDF.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d6_greyscale_64x64;
			this.btnDF.Location = new System.Drawing.Point( 6, 5 );
			this.btnDF.Name = "btnDF";
			this.btnDF.Size = new System.Drawing.Size( 74, 65 );
			toolTipTitleItem4.Text = "Fudge Die";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Die used for games based on the FATE system.\r\n\r\nIts sides have one of three values:  plus, minus, or blank; representing 1, -1, and zero, respectively.";
			superToolTip4.Items.Add( toolTipTitleItem4 );
			superToolTip4.Items.Add( toolTipItem3 );
			this.btnDF.SuperTip = superToolTip4;
			this.btnDF.TabIndex = 2;
			this.btnDF.Tag = "dF";
			this.btnDF.Text = "dF (Fudge die)";
			this.btnDF.Click += new System.EventHandler( this.dieButtonClicked );
			// 
			// navBarGroupControlContainer3
			// 
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorSortHL );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorSortLH );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorSum );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorCountSuccesses );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorSpawn );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorReroll );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorKeep );
			this.navBarGroupControlContainer3.Controls.Add( this.btnEvaluatorDrop );
			this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
			this.navBarGroupControlContainer3.Size = new System.Drawing.Size( 201, 130 );
			this.navBarGroupControlContainer3.TabIndex = 0;
			// 
			// btnEvaluatorSum
			// 
			this.btnEvaluatorSum.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorSum.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorSum.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Sum_32x32;
			this.btnEvaluatorSum.Location = new System.Drawing.Point( 147, 47 );
			this.btnEvaluatorSum.Name = "btnEvaluatorSum";
			this.btnEvaluatorSum.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorSum.TabIndex = 11;
			this.btnEvaluatorSum.Tag = "CountSuccesses";
			this.btnEvaluatorSum.Text = "Count Successes";
			// 
			// btnEvaluatorCountSuccesses
			// 
			this.btnEvaluatorCountSuccesses.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorCountSuccesses.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorCountSuccesses.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Counting_32x32;
			this.btnEvaluatorCountSuccesses.Location = new System.Drawing.Point( 147, 3 );
			this.btnEvaluatorCountSuccesses.Name = "btnEvaluatorCountSuccesses";
			this.btnEvaluatorCountSuccesses.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorCountSuccesses.TabIndex = 2;
			this.btnEvaluatorCountSuccesses.Tag = "CountSuccesses";
			this.btnEvaluatorCountSuccesses.Text = "Count Successes";
			// 
			// btnEvaluatorSpawn
			// 
			this.btnEvaluatorSpawn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorSpawn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorSpawn.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SpawnDie_32x32;
			this.btnEvaluatorSpawn.Location = new System.Drawing.Point( 76, 47 );
			this.btnEvaluatorSpawn.Name = "btnEvaluatorSpawn";
			this.btnEvaluatorSpawn.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorSpawn.TabIndex = 4;
			this.btnEvaluatorSpawn.Tag = "Spawn";
			this.btnEvaluatorSpawn.Text = "Explode";
			// 
			// btnEvaluatorReroll
			// 
			this.btnEvaluatorReroll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorReroll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorReroll.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Reroll_32x32;
			this.btnEvaluatorReroll.Location = new System.Drawing.Point( 76, 3 );
			this.btnEvaluatorReroll.Name = "btnEvaluatorReroll";
			this.btnEvaluatorReroll.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorReroll.TabIndex = 1;
			this.btnEvaluatorReroll.Tag = "Reroll";
			this.btnEvaluatorReroll.Text = "Reroll";
			// 
			// btnEvaluatorKeep
			// 
			this.btnEvaluatorKeep.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorKeep.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorKeep.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SelectDie_32x32;
			this.btnEvaluatorKeep.Location = new System.Drawing.Point( 4, 47 );
			this.btnEvaluatorKeep.Name = "btnEvaluatorKeep";
			this.btnEvaluatorKeep.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorKeep.TabIndex = 3;
			this.btnEvaluatorKeep.Tag = "Keep";
			this.btnEvaluatorKeep.Text = "Keep";
			// 
			// btnEvaluatorDrop
			// 
			this.btnEvaluatorDrop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorDrop.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorDrop.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DropDie_32x32;
			this.btnEvaluatorDrop.Location = new System.Drawing.Point( 4, 3 );
			this.btnEvaluatorDrop.Name = "btnEvaluatorDrop";
			this.btnEvaluatorDrop.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorDrop.TabIndex = 0;
			this.btnEvaluatorDrop.Tag = "Drop";
			this.btnEvaluatorDrop.Text = "Drop";
			// 
			// navBarGroupEvaluators
			// 
			this.navBarGroupEvaluators.Caption = "Dice Evaluators";
			this.navBarGroupEvaluators.ControlContainer = this.navBarGroupControlContainer3;
			this.navBarGroupEvaluators.Expanded = true;
			this.navBarGroupEvaluators.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
			this.navBarGroupEvaluators.GroupClientHeight = 134;
			this.navBarGroupEvaluators.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroupEvaluators.Hint = "Double-click to add to roll or drag to a specific dice pool.";
			this.navBarGroupEvaluators.ItemLinks.AddRange( new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDropDice),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemKeepDice),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSpawnDice),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRerollDice)} );
			this.navBarGroupEvaluators.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DiceTool_32x32;
			this.navBarGroupEvaluators.Name = "navBarGroupEvaluators";
			this.navBarGroupEvaluators.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DiceTool_16x16;
			// 
			// navBarItemDropDice
			// 
			this.navBarItemDropDice.Caption = "Drop";
			this.navBarItemDropDice.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DropDie_32x32;
			this.navBarItemDropDice.Name = "navBarItemDropDice";
			this.navBarItemDropDice.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DropDie_16x16;
			this.navBarItemDropDice.Tag = "Drop";
			// 
			// navBarItemKeepDice
			// 
			this.navBarItemKeepDice.Caption = "Keep";
			this.navBarItemKeepDice.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SelectDie_32x32;
			this.navBarItemKeepDice.Name = "navBarItemKeepDice";
			this.navBarItemKeepDice.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SelectDie_16x16;
			this.navBarItemKeepDice.Tag = "Keep";
			// 
			// navBarItemSpawnDice
			// 
			this.navBarItemSpawnDice.Caption = "Explode";
			this.navBarItemSpawnDice.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SpawnDie_32x32;
			this.navBarItemSpawnDice.Name = "navBarItemSpawnDice";
			this.navBarItemSpawnDice.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_SpawnDie_16x16;
			this.navBarItemSpawnDice.Tag = "Spawn";
			// 
			// navBarItemRerollDice
			// 
			this.navBarItemRerollDice.Caption = "Reroll";
			this.navBarItemRerollDice.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Reroll_32x32;
			this.navBarItemRerollDice.Name = "navBarItemRerollDice";
			this.navBarItemRerollDice.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Reroll_16x16;
			this.navBarItemRerollDice.Tag = "Reroll";
			// 
			// navBarItemD4
			// 
			this.navBarItemD4.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.navBarItemD4.Appearance.BackColor2 = System.Drawing.Color.Transparent;
			this.navBarItemD4.Appearance.Options.UseBackColor = true;
			this.navBarItemD4.Caption = "d4";
			this.navBarItemD4.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d4_greyscale_32x32;
			this.navBarItemD4.Name = "navBarItemD4";
			this.navBarItemD4.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d4_greyscale_20x20;
			this.navBarItemD4.Tag = "d4";
			// 
			// navBarItemD6
			// 
			this.navBarItemD6.Caption = "d6";
			this.navBarItemD6.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d6_greyscale_32x32;
			this.navBarItemD6.Name = "navBarItemD6";
			this.navBarItemD6.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d6_greyscale_20x20;
			this.navBarItemD6.Tag = "d6";
			// 
			// navBarItem1
			// 
			this.navBarItem1.Caption = "Drop Dice";
			this.navBarItem1.Name = "navBarItem1";
			// 
			// navBarItemExplodeDice
			// 
			this.navBarItemExplodeDice.Caption = "Explode Dice";
			this.navBarItemExplodeDice.Name = "navBarItemExplodeDice";
			// 
			// navBarItemD8
			// 
			this.navBarItemD8.Caption = "d8";
			this.navBarItemD8.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d8_greyscale_32x32;
			this.navBarItemD8.Name = "navBarItemD8";
			this.navBarItemD8.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d8_greyscale_20x20;
			this.navBarItemD8.Tag = "d8";
			// 
			// navBarItemD10
			// 
			this.navBarItemD10.Caption = "d10";
			this.navBarItemD10.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d10_greyscale_32x32;
			this.navBarItemD10.Name = "navBarItemD10";
			this.navBarItemD10.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d10_greyscale_20x20;
			this.navBarItemD10.Tag = "d10";
			// 
			// navBarItemD12
			// 
			this.navBarItemD12.Caption = "d12";
			this.navBarItemD12.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d12_greyscale_32x32;
			this.navBarItemD12.Name = "navBarItemD12";
			this.navBarItemD12.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d12_greyscale_20x20;
			this.navBarItemD12.Tag = "d12";
			// 
			// navBarItem5
			// 
			this.navBarItem5.Caption = "d20";
			this.navBarItem5.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d20_greyscale_32x32;
			this.navBarItem5.Name = "navBarItem5";
			this.navBarItem5.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_d20_greyscale_20x20;
			this.navBarItem5.Tag = "d20";
			// 
			// navBarItemDiceSum
			// 
			this.navBarItemDiceSum.Caption = "Sum";
			this.navBarItemDiceSum.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Sum_32x32;
			this.navBarItemDiceSum.Name = "navBarItemDiceSum";
			this.navBarItemDiceSum.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Sum_16x16;
			this.navBarItemDiceSum.Tag = "Sum";
			// 
			// navBarItemCountSuccesses
			// 
			this.navBarItemCountSuccesses.Caption = "Count Successes";
			this.navBarItemCountSuccesses.LargeImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Counting_32x32;
			this.navBarItemCountSuccesses.Name = "navBarItemCountSuccesses";
			this.navBarItemCountSuccesses.SmallImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Counting_16x16;
			this.navBarItemCountSuccesses.Tag = "CountSuccesses";
			// 
			// navBarItemSortDice
			// 
			this.navBarItemSortDice.Caption = "Sort";
			this.navBarItemSortDice.Name = "navBarItemSortDice";
			this.navBarItemSortDice.Visible = false;
			// 
			// m_dicePoolsPanel
			// 
			this.m_dicePoolsPanel.AllowDrop = true;
			this.m_dicePoolsPanel.AutoScroll = true;
			this.m_dicePoolsPanel.AutoSize = true;
			this.m_dicePoolsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_dicePoolsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dicePoolsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.m_dicePoolsPanel.Font = new System.Drawing.Font( "Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.m_dicePoolsPanel.Location = new System.Drawing.Point( 0, 33 );
			this.m_dicePoolsPanel.MinimumSize = new System.Drawing.Size( 291, 245 );
			this.m_dicePoolsPanel.Name = "m_dicePoolsPanel";
			this.m_dicePoolsPanel.Size = new System.Drawing.Size( 309, 325 );
			this.m_dicePoolsPanel.TabIndex = 0;
			this.m_dicePoolsPanel.WrapContents = false;
			this.m_dicePoolsPanel.DragLeave += new System.EventHandler( this.panelControl1_DragLeave );
			// 
			// m_ctrlDiceRollName
			// 
			this.m_ctrlDiceRollName.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_ctrlDiceRollName.EditValue = "Dice Roll";
			this.m_ctrlDiceRollName.Location = new System.Drawing.Point( 2, 2 );
			this.m_ctrlDiceRollName.Name = "m_ctrlDiceRollName";
			this.m_ctrlDiceRollName.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 247 ) ) ) ), ( (int) ( ( (byte) ( 245 ) ) ) ), ( (int) ( ( (byte) ( 241 ) ) ) ) );
			this.m_ctrlDiceRollName.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.m_ctrlDiceRollName.Properties.Appearance.Options.UseBackColor = true;
			this.m_ctrlDiceRollName.Properties.Appearance.Options.UseFont = true;
			this.m_ctrlDiceRollName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_ctrlDiceRollName.Properties.NullValuePrompt = "Dice Roll Caption (optional)";
			this.m_ctrlDiceRollName.Properties.NullValuePromptShowForEmptyValue = true;
			this.m_ctrlDiceRollName.Properties.ValidateOnEnterKey = true;
			this.m_ctrlDiceRollName.Size = new System.Drawing.Size( 305, 26 );
			toolTipTitleItem5.Text = "Optional Dice Roll Caption";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "If supplied, this text will be displayed with the dice roll in the chat window.";
			superToolTip5.Items.Add( toolTipTitleItem5 );
			superToolTip5.Items.Add( toolTipItem4 );
			this.m_ctrlDiceRollName.SuperTip = superToolTip5;
			this.m_ctrlDiceRollName.TabIndex = 0;
			this.m_ctrlDiceRollName.TabStop = false;
			// 
			// panelName
			// 
			this.panelName.Controls.Add( this.m_ctrlDiceRollName );
			this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelName.Location = new System.Drawing.Point( 0, 0 );
			this.panelName.Margin = new System.Windows.Forms.Padding( 6, 3, 3, 3 );
			this.panelName.Name = "panelName";
			this.panelName.Size = new System.Drawing.Size( 309, 33 );
			this.panelName.TabIndex = 0;
			// 
			// diceEvaluatorStackPanel1
			// 
			this.diceEvaluatorStackPanel1.AutoSize = true;
			this.diceEvaluatorStackPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.diceEvaluatorStackPanel1.Location = new System.Drawing.Point( 3, 44 );
			this.diceEvaluatorStackPanel1.MinimumSize = new System.Drawing.Size( 282, 45 );
			this.diceEvaluatorStackPanel1.Name = "diceEvaluatorStackPanel1";
			this.diceEvaluatorStackPanel1.Size = new System.Drawing.Size( 282, 45 );
			this.diceEvaluatorStackPanel1.TabIndex = 0;
			// 
			// m_ctrlRollEvaluatorsGroup
			// 
			this.m_ctrlRollEvaluatorsGroup.AllowDrop = true;
			this.m_ctrlRollEvaluatorsGroup.Appearance.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.m_ctrlRollEvaluatorsGroup.Appearance.Options.UseFont = true;
			this.m_ctrlRollEvaluatorsGroup.AppearanceCaption.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.m_ctrlRollEvaluatorsGroup.AppearanceCaption.ForeColor = System.Drawing.Color.Black;
			this.m_ctrlRollEvaluatorsGroup.AppearanceCaption.Options.UseFont = true;
			this.m_ctrlRollEvaluatorsGroup.AppearanceCaption.Options.UseForeColor = true;
			this.m_ctrlRollEvaluatorsGroup.AutoSize = true;
			this.m_ctrlRollEvaluatorsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_ctrlRollEvaluatorsGroup.CaptionImage = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_DiceTool_32x32;
			this.m_ctrlRollEvaluatorsGroup.Controls.Add( this.diceEvaluatorStackPanel1 );
			this.m_ctrlRollEvaluatorsGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_ctrlRollEvaluatorsGroup.Location = new System.Drawing.Point( 0, 358 );
			this.m_ctrlRollEvaluatorsGroup.Margin = new System.Windows.Forms.Padding( 6, 3, 3, 3 );
			this.m_ctrlRollEvaluatorsGroup.MinimumSize = new System.Drawing.Size( 292, 142 );
			this.m_ctrlRollEvaluatorsGroup.Name = "m_ctrlRollEvaluatorsGroup";
			this.m_ctrlRollEvaluatorsGroup.Size = new System.Drawing.Size( 309, 142 );
			this.m_ctrlRollEvaluatorsGroup.TabIndex = 1;
			this.m_ctrlRollEvaluatorsGroup.Text = "Evaluators to Apply to All Dice (drag here)";
			this.m_ctrlRollEvaluatorsGroup.DragDrop += new System.Windows.Forms.DragEventHandler( this.m_ctrlRollEvaluatorsGroup_DragDrop );
			this.m_ctrlRollEvaluatorsGroup.DragEnter += new System.Windows.Forms.DragEventHandler( this.m_ctrlRollEvaluatorsGroup_DragEnter );
			// 
			// m_panelContent
			// 
			this.m_panelContent.AutoSize = true;
			this.m_panelContent.Controls.Add( this.m_dicePoolsPanel );
			this.m_panelContent.Controls.Add( this.m_ctrlRollEvaluatorsGroup );
			this.m_panelContent.Controls.Add( this.panelName );
			this.m_panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panelContent.Location = new System.Drawing.Point( 0, 0 );
			this.m_panelContent.Name = "m_panelContent";
			this.m_panelContent.Size = new System.Drawing.Size( 309, 500 );
			this.m_panelContent.TabIndex = 10;
			// 
			// btnEvaluatorSortLH
			// 
			this.btnEvaluatorSortLH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorSortLH.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorSortLH.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Sort_1_9_32x32;
			this.btnEvaluatorSortLH.Location = new System.Drawing.Point( 5, 92 );
			this.btnEvaluatorSortLH.Name = "btnEvaluatorSortLH";
			this.btnEvaluatorSortLH.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorSortLH.TabIndex = 12;
			this.btnEvaluatorSortLH.Tag = "Keep";
			this.btnEvaluatorSortLH.Text = "Keep";
			// 
			// btnEvaluatorSortHL
			// 
			this.btnEvaluatorSortHL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnEvaluatorSortHL.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnEvaluatorSortHL.Image = global::Nortenia.CyvoBex.DiceUX.Properties.Resources.img_Sort_9_1_32x32;
			this.btnEvaluatorSortHL.Location = new System.Drawing.Point( 76, 92 );
			this.btnEvaluatorSortHL.Name = "btnEvaluatorSortHL";
			this.btnEvaluatorSortHL.Size = new System.Drawing.Size( 38, 38 );
			this.btnEvaluatorSortHL.TabIndex = 13;
			this.btnEvaluatorSortHL.Tag = "Keep";
			this.btnEvaluatorSortHL.Text = "Keep";
			// 
			// DiceRollEdit
			// 
			this.Appearance.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 247 ) ) ) ), ( (int) ( ( (byte) ( 245 ) ) ) ), ( (int) ( ( (byte) ( 241 ) ) ) ) );
			this.Appearance.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add( this.m_panelContent );
			this.Controls.Add( this.navBarControl1 );
			this.Location = new System.Drawing.Point( 1, 0 );
			this.MinimumSize = new System.Drawing.Size( 518, 500 );
			this.Name = "DiceRollEdit";
			this.Size = new System.Drawing.Size( 518, 500 );
			this.Load += new System.EventHandler( this.DicePoolBuilderPanel_Load );
			( (System.ComponentModel.ISupportInitialize) ( this.navBarControl1 ) ).EndInit();
			this.navBarControl1.ResumeLayout( false );
			this.navBarGroupControlContainer2.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.xtraTabControl1 ) ).EndInit();
			this.xtraTabControl1.ResumeLayout( false );
			this.tabPolyhedral.ResumeLayout( false );
			this.tabUncommon.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.btnAdHocDie.Properties ) ).EndInit();
			this.navBarGroupControlContainer3.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlDiceRollName.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.panelName ) ).EndInit();
			this.panelName.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.m_ctrlRollEvaluatorsGroup ) ).EndInit();
			this.m_ctrlRollEvaluatorsGroup.ResumeLayout( false );
			this.m_ctrlRollEvaluatorsGroup.PerformLayout();
			this.m_panelContent.ResumeLayout( false );
			this.m_panelContent.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupEvaluators;
		private DevExpress.XtraNavBar.NavBarItem navBarItemD4;
		private DevExpress.XtraNavBar.NavBarItem navBarItemD6;
		private DevExpress.XtraNavBar.NavBarItem navBarItem1;
		private DevExpress.XtraNavBar.NavBarItem navBarItemExplodeDice;
		private DevExpress.XtraNavBar.NavBarItem navBarItemD8;
		private DevExpress.XtraNavBar.NavBarItem navBarItemD10;
		private DevExpress.XtraNavBar.NavBarItem navBarItemD12;
		private DevExpress.XtraNavBar.NavBarItem navBarItem5;
		private DevExpress.XtraNavBar.NavBarItem navBarItemDropDice;
		private DevExpress.XtraNavBar.NavBarItem navBarItemKeepDice;
		private DevExpress.XtraNavBar.NavBarItem navBarItemSpawnDice;
		private DevExpress.XtraNavBar.NavBarItem navBarItemRerollDice;
		private DevExpress.XtraNavBar.NavBarItem navBarItemDiceSum;
		private DevExpress.XtraNavBar.NavBarItem navBarItemCountSuccesses;
		private DevExpress.XtraNavBar.NavBarItem navBarItemSortDice;
		private System.Windows.Forms.FlowLayoutPanel m_dicePoolsPanel;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroupDiceSets;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
		private DevExpress.XtraEditors.SimpleButton btnD6;
		private DevExpress.XtraEditors.SimpleButton btnD4;
		private DevExpress.XtraEditors.SimpleButton btnD20;
		private DevExpress.XtraEditors.SimpleButton btnD12;
		private DevExpress.XtraEditors.SimpleButton btnD10;
		private DevExpress.XtraEditors.SimpleButton btnD8;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPolyhedral;
		private Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit m_ctrlColorSchemeEdit;
		private DevExpress.XtraTab.XtraTabPage tabUncommon;
		private DevExpress.XtraEditors.SimpleButton btnD00;
		private DevExpress.XtraEditors.SimpleButton btnD30;
		private DevExpress.XtraEditors.SimpleButton btnDF;
		private DevExpress.XtraEditors.SimpleButton btnD2;
		private Nortenia.WinControls.DevExpressExtensions.ColorSchemeEdit colorSchemeEdit1;
		private DevExpress.XtraEditors.TextEdit m_ctrlDiceRollName;
		private DevExpress.XtraEditors.PanelControl panelName;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorDrop;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorKeep;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorSpawn;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorReroll;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorCountSuccesses;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorSum;
		private DiceEvaluatorStackPanel diceEvaluatorStackPanel1;
		private DevExpress.XtraEditors.GroupControl m_ctrlRollEvaluatorsGroup;
		private System.Windows.Forms.Panel m_panelContent;
		private DevExpress.XtraEditors.SpinEdit btnAdHocDie;
		private DevExpress.XtraEditors.SimpleButton btnD3;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorSortLH;
		private DevExpress.XtraEditors.SimpleButton btnEvaluatorSortHL;
	}
}
