/*
 * Shows a Character in a dialog for viewing or editing its name, map size, portrait, token and
 * rich-text notes. Edits to the name, size and images are passed to an IPropertyChangeRecorder.
 * Note edits only set a flag. Both feed EvaluateSaveEnabled, which decides whether Save is
 * enabled. Load suspends the recorder while controls are filled. Save or Close marks the form
 * completed before closing; OnClosing then collects the note changes, may be cancelled by the
 * notes panel, saves the panel layout and fires the character's update. Callers read Completed and
 * DocumentChanges afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Data;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.WinControls;
using Nortenia.WinControls.DevExpressExtensions;

using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

using DevExpress.XtraEditors;
using Nortenia.CyvoBex.Domain.GameSystems;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.IO;

namespace Nortenia.CyvoBex.Characters
{
	using Resources = Nortenia.CyvoBex.Characters.CharacterResources;
	public class CharacterForm2 : BaseCyvoBexForm, ICharacterForm
	{
		private readonly ILogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.Characters.CharacterForm2" );

		/// <summary>
		/// Set only by the notes panel's ContentsChanged handler, because note edits never pass
		/// through the property change recorder.
		/// </summary>
		private bool m_hasNoteChanges = false;

		[NonSerialized]
		private Character m_character;

		[NonSerialized]
		private IPropertyChangeRecorder<Character> m_propertyChangeRecorder;

		[NonSerialized]
		private ContentChange[] m_documentChanges;

		/// <summary>
		/// True only after Save or Close is clicked. OnClosing does nothing unless it is set, so
		/// Cancel or the window's close box yields no document changes.
		/// </summary>
		private bool m_completed = false;

		/// <summary>
		/// Null until Load runs, so OnClosing saves the layout only if the form was loaded.
		/// </summary>
		[NonSerialized]
		private IFileInfo m_rteLayoutSettings;

		private Panel panelControlTop;
		private TextEdit m_ctrlName;
		private ComboBoxEdit m_ctrlSize;
		private ImageSelector m_portraitImageSelector;
		private ImageSelector m_tokenImageSelector;
		private Panel panelButtons;
		private Panel panelSaveCancelButton;
		private SimpleButton btnSave;
		private SimpleButton btnCancel;
		private Panel panelCloseButton;
		private SimpleButton btnClose;
		private LabelControl labelControlSizeOnMap;
		private RichTextMDIPanel richTextMDIPanel1;
		private GroupBox groupBoxNotes;
		private Panel panel1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// For designer only!
		/// </summary>
		[Obsolete("Use only for designer.")]
		public CharacterForm2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The recorder must not be null, since it is subscribed here and used unchecked in Load
		/// and Cancel; the subscription is removed only by btnCancel_Click.
		/// </summary>
		public CharacterForm2( Character character, bool isEditable, IPropertyChangeRecorder<Character> propertyChangeRecorder )
			: this()
		{
			m_character = character;
			m_propertyChangeRecorder = propertyChangeRecorder;
			propertyChangeRecorder.RecordedChange += OnRecordedChange;
			IsEditable = isEditable;
		}

		private void OnRecordedChange( object sender, EventArgs e )
		{
			EvaluateSaveEnabled();
		}

		public bool IsEditable { get; set; }

		internal IPropertyChangeRecorder<Character> ChangeRecorder { set { m_propertyChangeRecorder = value; } }

		public Character Character { get { return m_character; } set { m_character = value; } }

		private void CharacterForm_Load( object sender, EventArgs e )
		{
			m_hasNoteChanges = false;
			// Suspended while controls are filled, since selecting the size raises
			// SelectedValueChanged and reaches RecordChange; Resume in finally runs even if
			// loading throws.
			m_propertyChangeRecorder.Suspend();
			try
			{
				LoadSizes();
				ApplyTheme();

				// Without a character, a new unnamed one is created and the form is always
				// editable.
				if( null == m_character )
				{
					m_character = Character.NewCharacterNoName();
					IsEditable = true;
					Text = Resources.str_NewCharacter_Caption;
				}

				EvaluateSaveEnabled();

				panelSaveCancelButton.Visible = IsEditable;
				panelCloseButton.Visible = !IsEditable;
				m_portraitImageSelector.ReadOnly = !IsEditable;
				m_tokenImageSelector.ReadOnly = !IsEditable;
				m_ctrlName.Enabled = IsEditable;
				m_ctrlSize.Enabled = IsEditable;

				LoadCharacterIntoForm();
				// Replaces both the new-character caption and the "Editing"/"Viewing" title set by
				// LoadCharacterIntoForm.
				Text = IsEditable ? Resources.str_EditCharacter_Caption : Resources.str_ViewCharacter_Caption;
				m_ctrlName.Properties.ReadOnly = !IsEditable;
				m_portraitImageSelector.ReadOnly = !IsEditable;
				m_tokenImageSelector.ReadOnly = !IsEditable;
				this.richTextMDIPanel1.ReadOnly = !IsEditable;

				m_rteLayoutSettings = VirtualFileSystem.Default.GetFile( "/user/settings/RichTextMDIPanel.Layout.xml" );
				if( m_rteLayoutSettings.Exists )
				{
					this.richTextMDIPanel1.RestoreLayout( m_rteLayoutSettings );
				}

				// Attached after the notes are loaded, so the initial pages do not mark the notes
				// as changed.
				this.richTextMDIPanel1.ContentsChanged += ( @as, m ) =>
					{
						m_hasNoteChanges = true;
						EvaluateSaveEnabled();
					};
			}
			finally
			{
				m_propertyChangeRecorder.Resume();
			}
		}

		private void LoadCharacterIntoForm()
		{
			if( null == m_character ) return;

			this.Text = ( IsEditable ? "Editing " : "Viewing " ) + GetDisplayName( m_character );
			this.m_ctrlName.Text = GetDisplayName( m_character );
			if( m_character.HasPortrait )
			{
				this.m_portraitImageSelector.InitialImage = m_character.Portrait;
			}
			if( m_character.HasToken )
			{
				this.m_tokenImageSelector.InitialImage = m_character.Token;
			}
			// Each item is compared with the character's Size by object.Equals; the last match
			// wins, and with no match the selection is left unchanged.
			foreach( NamedValue<Size> namedValue in this.m_ctrlSize.Properties.Items )
			{
				if( object.Equals( namedValue, m_character.Size ) )
				{
					this.m_ctrlSize.SelectedItem = namedValue;
				}
			}
			// Counts only notes that loaded without error; a failing note is logged and skipped.
			// If none load, one empty page is added so the panel always has a page.
			int documentCount = 0;
			if( m_character.HasNotes )
			{
				foreach( Note note in m_character.Notes )
				{
					try
					{
						this.richTextMDIPanel1.NewRichTextPage( note.Id, note.Title, note.ContentValue );
						documentCount += 1;
					}
					catch( Exception ex )
					{
						this.m_logger.LogErrorFormat( ex, "Error loading note, '{0}'.", new object[] { note.Title } );
					}
				}
			}
			if( documentCount == 0 )
			{
				this.richTextMDIPanel1.NewRichTextPage();
			}
		}

		private void LoadSizes()
		{
			// Replaces the designer's placeholder strings with the current game system's sizes, so
			// the items become NamedValue<Size> values that LoadCharacterIntoForm and the
			// selection handler match on.
			DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = m_ctrlSize.Properties.Items;
			items.BeginUpdate();
			items.Clear();
			foreach( NamedValue<Size> namedValue in GameSystem.Current.CharacterSizes.Values )
			{
				items.Add( namedValue );
			}
			items.EndUpdate();
		}

		private void EvaluateSaveEnabled()
		{
			// Editable and changed in either way, for example a note edit in a view-only form
			// still leaves Save disabled; a null recorder counts as no property changes.
			btnSave.Enabled = IsEditable && ( m_hasNoteChanges || null != m_propertyChangeRecorder && m_propertyChangeRecorder.HasChanges );
		}

		private void ApplyTheme()
		{
			ForeColor = Color.OldLace;
			SetTiledBackground( UIResources.texture_da_wood1, this );
			SetColorScheme( new ColorScheme( Color.Black, Color.OldLace ),
			                m_ctrlName,
			                m_ctrlSize,
			                m_portraitImageSelector,
			                m_tokenImageSelector,
			                richTextMDIPanel1 );
			labelControlSizeOnMap.ForeColor = Color.OldLace;
			groupBoxNotes.ForeColor = Color.OldLace;
		}

		private static void SetTiledBackground( Image image, params Control[] controls )
		{
			foreach( Control control in controls )
			{
				control.BackgroundImage = image;
				control.BackgroundImageLayout = ImageLayout.Tile;
			}
		}

		private static void SetColorScheme( ColorScheme colorScheme, params Control[] controls )
		{
			foreach( Control control in controls )
			{
				control.BackColor = colorScheme.Background;
				control.ForeColor = colorScheme.Foreground;
			}
		}

		private static string GetDisplayName( Character ch )
		{
			return null != ch ? ch.Name : string.Empty;
		}

		private void RecordChange<PropT>( System.Linq.Expressions.Expression<Func<Character, object>> getter, PropT propValue )
		{
			// With no recorder nothing is recorded and Save is not re-evaluated.
			if( null == m_propertyChangeRecorder ) return;
			m_propertyChangeRecorder.RecordChange<PropT>( getter, propValue );
			EvaluateSaveEnabled();
		}

		private void m_ctrlName_Validated( object sender, EventArgs e )
		{
			RecordChange( x => x.Name, m_ctrlName.Text );
		}

		private void m_tokenImageSelector_ImageChanged( object sender, EventArgs e )
		{
			// The lambda ignores its parameter and reads m_character directly; the expression
			// identifies which property the change applies to.
			RecordImageChange( CyvoBexObjectTypeEnum.Token, m_tokenImageSelector, x => m_character.TokenContent );
		}

		private void m_portraitImageSelector_ImageChanged( object sender, EventArgs e )
		{
			RecordImageChange( CyvoBexObjectTypeEnum.Portrait, m_portraitImageSelector, x => m_character.PortraitContent );
		}

		private void RecordImageChange( CyvoBexObjectTypeEnum objectType, ImageSelector imageSelector, System.Linq.Expressions.Expression<Func<Character, object>> getter )
		{
			if( null == m_character ) return;
			IFileInfo file = imageSelector.File;

			// A cleared selector has no file, so null content is recorded for that image.
			Content<Image> content = GetImageContent( objectType, file );
			RecordChange( getter, content );
		}

		private static Content<Image> GetImageContent( CyvoBexObjectTypeEnum objectType, IFileInfo file )
		{
			if( null == file ) return null;

			// The file is stored as a local resource through the DAO before a bitmap copy is
			// opened; the content pairs that stored spec with the image.
			ContentSpec contentSpec = DAOBroker.CyvoBexDAO.StoreLocalFileResource( objectType, file );
			Bitmap origImage = BitmapUtility.OpenBitmapCopy( file );
			Content<Image> content = new Content<Image>( contentSpec, origImage );
			return content;
		}

		/// <summary>
		/// Never null: an empty array is returned until a completed close collects changes.
		/// </summary>
		public ContentChange[] DocumentChanges { get { return m_documentChanges ?? new ContentChange[ 0 ]; } }

		public bool HasDocumentChanges { get { return ArrayUtility.HasItems( m_documentChanges ); } }

		public bool Completed { get { return m_completed; } }

		/// <summary>
		/// Shared by the Save and Close buttons.
		/// </summary>
		private void btnSaveClose_Click( object sender, EventArgs e )
		{
			m_completed = true;
			Close();
		}

		protected override void OnClosing( CancelEventArgs e )
		{
			if( !m_completed ) return;

			// The notes panel may set e.Cancel; the form then stays open and m_completed is reset,
			// so another Save is needed before changes are collected again.
			m_documentChanges = richTextMDIPanel1.GetDocumentChanges( e );
			if( e.Cancel )
			{
				m_completed = false;
			}
			else
			{
				if( null != m_rteLayoutSettings )
				{
					richTextMDIPanel1.SaveLayout( m_rteLayoutSettings );
				}
				// Reached only on a completed close that was not cancelled.
				m_character.FireUpdated();
			}
		}

		private void m_ctrlSize_SelectedValueChanged( object sender, EventArgs e )
		{
			// The pattern test skips any selection that is not a NamedValue<Size>, such as the
			// designer's placeholder strings.
			if( m_ctrlSize.SelectedItem is NamedValue<Size> size )
			{
				RecordChange( x => x.Size, size );
			}
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			m_completed = false;
			// Recorded property changes are discarded and the handler removed; m_completed stays
			// false, so OnClosing collects nothing.
			m_propertyChangeRecorder.Clear();
			m_propertyChangeRecorder.RecordedChange -= OnRecordedChange;
			Close();
		}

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
			this.panelControlTop = new System.Windows.Forms.Panel();
			this.labelControlSizeOnMap = new DevExpress.XtraEditors.LabelControl();
			this.m_tokenImageSelector = new Nortenia.WinControls.DevExpressExtensions.ImageSelector();
			this.m_portraitImageSelector = new Nortenia.WinControls.DevExpressExtensions.ImageSelector();
			this.m_ctrlSize = new DevExpress.XtraEditors.ComboBoxEdit();
			this.m_ctrlName = new DevExpress.XtraEditors.TextEdit();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.panelCloseButton = new System.Windows.Forms.Panel();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.panelSaveCancelButton = new System.Windows.Forms.Panel();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.richTextMDIPanel1 = new Nortenia.CyvoBex.UICommon.RichTextMDIPanel();
			this.groupBoxNotes = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelControlTop.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.m_ctrlSize.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.m_ctrlName.Properties ) ).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelCloseButton.SuspendLayout();
			this.panelSaveCancelButton.SuspendLayout();
			this.groupBoxNotes.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControlTop
			// 
			this.panelControlTop.BackColor = System.Drawing.Color.Transparent;
			this.panelControlTop.Controls.Add( this.labelControlSizeOnMap );
			this.panelControlTop.Controls.Add( this.m_tokenImageSelector );
			this.panelControlTop.Controls.Add( this.m_portraitImageSelector );
			this.panelControlTop.Controls.Add( this.m_ctrlSize );
			this.panelControlTop.Controls.Add( this.m_ctrlName );
			this.panelControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlTop.Location = new System.Drawing.Point( 0, 0 );
			this.panelControlTop.Margin = new System.Windows.Forms.Padding( 6 );
			this.panelControlTop.Name = "panelControlTop";
			this.panelControlTop.Size = new System.Drawing.Size( 548, 100 );
			this.panelControlTop.TabIndex = 1;
			// 
			// labelControlSizeOnMap
			// 
			this.labelControlSizeOnMap.Appearance.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelControlSizeOnMap.Appearance.Options.UseFont = true;
			this.labelControlSizeOnMap.Location = new System.Drawing.Point( 12, 64 );
			this.labelControlSizeOnMap.Name = "labelControlSizeOnMap";
			this.labelControlSizeOnMap.Size = new System.Drawing.Size( 76, 17 );
			this.labelControlSizeOnMap.TabIndex = 36;
			this.labelControlSizeOnMap.Text = "Size on Map:";
			// 
			// m_tokenImageSelector
			// 
			this.m_tokenImageSelector.Appearance.BackColor = System.Drawing.Color.OldLace;
			this.m_tokenImageSelector.Appearance.BackColor2 = System.Drawing.Color.OldLace;
			this.m_tokenImageSelector.Appearance.Font = new System.Drawing.Font( "Gill Sans MT", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.m_tokenImageSelector.Appearance.Options.UseBackColor = true;
			this.m_tokenImageSelector.Appearance.Options.UseFont = true;
			this.m_tokenImageSelector.AutoScale = true;
			this.m_tokenImageSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_tokenImageSelector.DefaultImage = null;
			this.m_tokenImageSelector.HandleErrors = true;
			this.m_tokenImageSelector.Location = new System.Drawing.Point( 469, 15 );
			this.m_tokenImageSelector.Margin = new System.Windows.Forms.Padding( 11 );
			this.m_tokenImageSelector.MaxBytes = 1024000;
			this.m_tokenImageSelector.MaxSize = new System.Drawing.Size( 300, 300 );
			this.m_tokenImageSelector.Name = "m_tokenImageSelector";
			this.m_tokenImageSelector.NullText = "Map token";
			this.m_tokenImageSelector.PromptText = "a map token";
			this.m_tokenImageSelector.ReadOnly = false;
			this.m_tokenImageSelector.Size = new System.Drawing.Size( 70, 70 );
			this.m_tokenImageSelector.TabIndex = 35;
			this.m_tokenImageSelector.ImageChanged += new System.EventHandler( this.m_tokenImageSelector_ImageChanged );
			// 
			// m_portraitImageSelector
			// 
			this.m_portraitImageSelector.Appearance.BackColor = System.Drawing.Color.OldLace;
			this.m_portraitImageSelector.Appearance.BackColor2 = System.Drawing.Color.OldLace;
			this.m_portraitImageSelector.Appearance.Font = new System.Drawing.Font( "Gill Sans MT", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.m_portraitImageSelector.Appearance.Options.UseBackColor = true;
			this.m_portraitImageSelector.Appearance.Options.UseFont = true;
			this.m_portraitImageSelector.AutoScale = true;
			this.m_portraitImageSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_portraitImageSelector.DefaultImage = null;
			this.m_portraitImageSelector.HandleErrors = true;
			this.m_portraitImageSelector.Location = new System.Drawing.Point( 377, 15 );
			this.m_portraitImageSelector.Margin = new System.Windows.Forms.Padding( 11 );
			this.m_portraitImageSelector.MaxBytes = 1024000;
			this.m_portraitImageSelector.MaxSize = new System.Drawing.Size( 300, 300 );
			this.m_portraitImageSelector.Name = "m_portraitImageSelector";
			this.m_portraitImageSelector.NullText = "Portrait";
			this.m_portraitImageSelector.PromptText = "a portrait";
			this.m_portraitImageSelector.ReadOnly = false;
			this.m_portraitImageSelector.Size = new System.Drawing.Size( 70, 70 );
			this.m_portraitImageSelector.TabIndex = 34;
			this.m_portraitImageSelector.ImageChanged += new System.EventHandler( this.m_portraitImageSelector_ImageChanged );
			// 
			// m_ctrlSize
			// 
			this.m_ctrlSize.EditValue = "Medium (1 x 1)";
			this.m_ctrlSize.Location = new System.Drawing.Point( 97, 61 );
			this.m_ctrlSize.Margin = new System.Windows.Forms.Padding( 6 );
			this.m_ctrlSize.Name = "m_ctrlSize";
			this.m_ctrlSize.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
			this.m_ctrlSize.Properties.Appearance.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.m_ctrlSize.Properties.Appearance.Options.UseBackColor = true;
			this.m_ctrlSize.Properties.Appearance.Options.UseFont = true;
			this.m_ctrlSize.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.m_ctrlSize.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.m_ctrlSize.Properties.Items.AddRange( new object[] {
            "Fine (0.1 x 0.1)",
            "Diminutive (0.2 x 0.2)",
            "Tiny (0.5 x 0.5)",
            "Small (1 x 1)",
            "Medium (1 x 1)",
            "Large (2 x 2)",
            "Huge (3 x 3)",
            "Gargantuan (4 x 4)",
            "Colossal ( 6x 6)"} );
			this.m_ctrlSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.m_ctrlSize.Size = new System.Drawing.Size( 263, 24 );
			this.m_ctrlSize.TabIndex = 33;
			this.m_ctrlSize.SelectedValueChanged += new System.EventHandler( this.m_ctrlSize_SelectedValueChanged );
			// 
			// m_ctrlName
			// 
			this.m_ctrlName.Location = new System.Drawing.Point( 8, 15 );
			this.m_ctrlName.Margin = new System.Windows.Forms.Padding( 6 );
			this.m_ctrlName.Name = "m_ctrlName";
			this.m_ctrlName.Properties.Appearance.BackColor = System.Drawing.Color.OldLace;
			this.m_ctrlName.Properties.Appearance.Font = new System.Drawing.Font( "Poor Richard", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.m_ctrlName.Properties.Appearance.Options.UseBackColor = true;
			this.m_ctrlName.Properties.Appearance.Options.UseFont = true;
			this.m_ctrlName.Properties.Appearance.Options.UseTextOptions = true;
			this.m_ctrlName.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.m_ctrlName.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.m_ctrlName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.m_ctrlName.Properties.NullValuePrompt = "Character Name";
			this.m_ctrlName.Properties.NullValuePromptShowForEmptyValue = true;
			this.m_ctrlName.Properties.ValidateOnEnterKey = true;
			this.m_ctrlName.Size = new System.Drawing.Size( 352, 34 );
			this.m_ctrlName.TabIndex = 0;
			this.m_ctrlName.Validated += new System.EventHandler( this.m_ctrlName_Validated );
			// 
			// panelButtons
			// 
			this.panelButtons.BackColor = System.Drawing.Color.Transparent;
			this.panelButtons.Controls.Add( this.panelCloseButton );
			this.panelButtons.Controls.Add( this.panelSaveCancelButton );
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point( 0, 507 );
			this.panelButtons.Margin = new System.Windows.Forms.Padding( 0 );
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size( 548, 55 );
			this.panelButtons.TabIndex = 22;
			// 
			// panelCloseButton
			// 
			this.panelCloseButton.Controls.Add( this.btnClose );
			this.panelCloseButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCloseButton.Location = new System.Drawing.Point( 0, 0 );
			this.panelCloseButton.Margin = new System.Windows.Forms.Padding( 0 );
			this.panelCloseButton.Name = "panelCloseButton";
			this.panelCloseButton.Size = new System.Drawing.Size( 548, 55 );
			this.panelCloseButton.TabIndex = 17;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnClose.Appearance.Font = new System.Drawing.Font( "Poor Richard", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.btnClose.Appearance.Options.UseFont = true;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point( 446, 11 );
			this.btnClose.Margin = new System.Windows.Forms.Padding( 11 );
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size( 88, 33 );
			this.btnClose.TabIndex = 15;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler( this.btnSaveClose_Click );
			// 
			// panelSaveCancelButton
			// 
			this.panelSaveCancelButton.Controls.Add( this.btnSave );
			this.panelSaveCancelButton.Controls.Add( this.btnCancel );
			this.panelSaveCancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSaveCancelButton.Location = new System.Drawing.Point( 0, 0 );
			this.panelSaveCancelButton.Margin = new System.Windows.Forms.Padding( 0 );
			this.panelSaveCancelButton.Name = "panelSaveCancelButton";
			this.panelSaveCancelButton.Size = new System.Drawing.Size( 548, 55 );
			this.panelSaveCancelButton.TabIndex = 16;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnSave.Appearance.Font = new System.Drawing.Font( "Poor Richard", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.btnSave.Appearance.Options.UseFont = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point( 337, 13 );
			this.btnSave.Margin = new System.Windows.Forms.Padding( 11 );
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size( 88, 33 );
			this.btnSave.TabIndex = 16;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler( this.btnSaveClose_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnCancel.Appearance.Font = new System.Drawing.Font( "Poor Richard", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.btnCancel.Appearance.Options.UseFont = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 446, 13 );
			this.btnCancel.Margin = new System.Windows.Forms.Padding( 11 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 88, 33 );
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// richTextMDIPanel1
			// 
			this.richTextMDIPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextMDIPanel1.Location = new System.Drawing.Point( 6, 30 );
			this.richTextMDIPanel1.Name = "richTextMDIPanel1";
			this.richTextMDIPanel1.Size = new System.Drawing.Size( 524, 359 );
			this.richTextMDIPanel1.TabIndex = 19;
			// 
			// groupBoxNotes
			// 
			this.groupBoxNotes.Controls.Add( this.richTextMDIPanel1 );
			this.groupBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNotes.Location = new System.Drawing.Point( 6, 6 );
			this.groupBoxNotes.Name = "groupBoxNotes";
			this.groupBoxNotes.Padding = new System.Windows.Forms.Padding( 6 );
			this.groupBoxNotes.Size = new System.Drawing.Size( 536, 395 );
			this.groupBoxNotes.TabIndex = 23;
			this.groupBoxNotes.TabStop = false;
			this.groupBoxNotes.Text = "Notes";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add( this.groupBoxNotes );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point( 0, 100 );
			this.panel1.Margin = new System.Windows.Forms.Padding( 6 );
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding( 6 );
			this.panel1.Size = new System.Drawing.Size( 548, 407 );
			this.panel1.TabIndex = 24;
			// 
			// CharacterForm2
			// 
			this.Appearance.Font = new System.Drawing.Font( "Poor Richard", 15.75F );
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 11F, 24F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 548, 562 );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.panelButtons );
			this.Controls.Add( this.panelControlTop );
			this.Margin = new System.Windows.Forms.Padding( 6 );
			this.Name = "CharacterForm2";
			this.Text = "Edit Character";
			this.Load += new System.EventHandler( this.CharacterForm_Load );
			this.panelControlTop.ResumeLayout( false );
			this.panelControlTop.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.m_ctrlSize.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.m_ctrlName.Properties ) ).EndInit();
			this.panelButtons.ResumeLayout( false );
			this.panelCloseButton.ResumeLayout( false );
			this.panelSaveCancelButton.ResumeLayout( false );
			this.groupBoxNotes.ResumeLayout( false );
			this.panel1.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion
	}
}
