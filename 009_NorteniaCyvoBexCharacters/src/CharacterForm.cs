/*
 * Shows one character in a tabbed dialog for viewing or editing. It fills the name, portrait,
 * token and size controls from a Character, and it passes the user's edits to an
 * IPropertyChangeRecorder instead of writing them onto the character. Each RecordedChange event
 * from the recorder re-checks whether Save is enabled. Load suspends the recorder while the
 * controls are filled. Save and Close both end through btnSaveClose_Click and mark the form
 * completed, while Cancel clears the recorder's pending changes and detaches from it.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameSystems;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.WinControls.DevExpressExtensions;

namespace Nortenia.CyvoBex.Characters
{
  public partial class CharacterForm : BaseCyvoBexForm, ICharacterForm
  {
    [NonSerialized] private Character m_character;
    [NonSerialized] private IPropertyChangeRecorder<Character> m_propertyChangeRecorder;
    /// <summary>
    /// Set true by Save or Close and false by Cancel, so Completed tells the caller whether the
    /// user confirmed the dialog.
    /// </summary>
    private bool m_completed = false;

    #region Constructors

    /// <summary>
    /// Leaves the character and recorder null. Load calls Suspend on the recorder without a null
    /// check, so a recorder must be assigned through ChangeRecorder before the form is shown.
    /// </summary>
    [Obsolete( "Use only for designer." )]
    public CharacterForm()
    {
      InitializeComponent();
    }

    public CharacterForm( Character character, bool isEditable, IPropertyChangeRecorder<Character> propertyChangeRecorder )
      : this()
    {
      m_character = character;
      m_propertyChangeRecorder = propertyChangeRecorder;
      // Each recorded edit re-evaluates the Save button. This handler is removed only in
      // btnCancel_Click.
      propertyChangeRecorder.RecordedChange += OnRecordedChange;
      IsEditable = isEditable;
    }

    #endregion

    public ContentChange[] DocumentChanges
    {
      // Edits travel through the recorder, so the form always reports an empty change set here.
      get { return new ContentChange[0]; }
    }

    public bool HasDocumentChanges
    {
      get { return false; }
    }

    public bool Completed
    {
      get { return m_completed; }
    }

    private void OnRecordedChange( object sender, EventArgs e )
    {
      EvaluateSaveEnabled();
    }

    #region ICharacterForm Members

    public bool IsEditable { get; set; }

    internal IPropertyChangeRecorder<Character> ChangeRecorder
    {
      set { m_propertyChangeRecorder = value; }
    }

    public Character Character
    {
      get { return m_character; }
      set { m_character = value; }
    }

    #endregion

    #region EventHandlers

    private void CharacterForm_Load( object sender, EventArgs e )
    {
      // Resumed in the finally block even if loading throws, so filling the controls from the
      // character happens while the recorder is suspended.
      m_propertyChangeRecorder.Suspend();
      try
      {
        // Must run before LoadCharacterIntoForm so the size combo already holds the game system's
        // sizes to match against.
        LoadSizes();
        ApplyTheme();

        // With no character supplied, a new unnamed one is created and editing is forced on.
        if( m_character == null )
        {
          m_character = Character.NewCharacterNoName();
          IsEditable = true;
          base.Text = CharacterResources.str_NewCharacter_Caption;
        }

        // Runs after IsEditable may have been forced true, so the button reflects the final mode.
        EvaluateSaveEnabled();

        panelSaveCancelButton.Visible = IsEditable;
        panelCloseButton.Visible = !IsEditable;

        m_portraitImageSelector.ReadOnly = ! IsEditable;
        m_tokenImageSelector.ReadOnly = ! IsEditable;

        m_ctrlName.Enabled = IsEditable;
        m_ctrlSize.Enabled = IsEditable;
        m_ctrlVision.Enabled = IsEditable;

        LoadCharacterIntoForm();
        // Replaces the caption that LoadCharacterIntoForm assigned to Text.
        base.Text = IsEditable ? CharacterResources.str_EditCharacter_Caption : CharacterResources.str_ViewCharacter_Caption;

        m_ctrlName.Properties.ReadOnly = ! IsEditable;
        m_portraitImageSelector.ReadOnly = ! IsEditable;
        m_tokenImageSelector.ReadOnly = ! IsEditable;
      }
      finally
      {
        m_propertyChangeRecorder.Resume();
      }
    }

    #endregion

    private void LoadCharacterIntoForm()
    {
      if( null == m_character )
        return;

      Text = ( IsEditable ? "Editing " : "Viewing " ) + GetDisplayName( m_character );
      m_ctrlName.Text = GetDisplayName( m_character );

      if( m_character.HasPortrait )
      {
        m_portraitImageSelector.InitialImage = m_character.Portrait;
      }

      if( m_character.HasToken )
      {
        m_tokenImageSelector.InitialImage = m_character.Token;
      }

      // Select the size
      foreach( NamedValue<Size> size in m_ctrlSize.Properties.Items )
      {
        // Uses the static object.Equals, so the match depends on the item's own Equals. Every
        // matching item reassigns the selection, so the last match in the list wins.
        if( Equals( size, m_character.Size ) )
        {
          m_ctrlSize.SelectedItem = size;
        }
      }
    }

    private void LoadSizes()
    {
      DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = m_ctrlSize.Properties.Items;
      items.BeginUpdate();
      // Discards the designer's fixed size list, so the combo holds only the current game system's
      // sizes.
      items.Clear();
      foreach( NamedValue<Size> value in GameSystem.Current.CharacterSizes.Values )
      {
        items.Add( value );
      }
      items.EndUpdate();
    }

    private void EvaluateSaveEnabled()
    {
      // Save needs all three: editable mode, a recorder, and at least one pending change.
      btnSave.Enabled = IsEditable && m_propertyChangeRecorder != null && m_propertyChangeRecorder.HasChanges;
    }

    private void ApplyTheme()
    {
      ForeColor = Color.White;

      SetTiledBackground( UIResources.texture_da_wood1, this, tabPageBasics, tabPageNotes, tabPageMapToken, panel1,
                          panel2, panel3, xtraTabControl1 );

      SetColorScheme( new ColorScheme( Color.Black, Color.OldLace ),
                      m_ctrlName, m_ctrlSize, m_portraitImageSelector, m_tokenImageSelector );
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
      return ch != null ? ch.Name : String.Empty;
    }

    private void RecordChange<PropT>( Expression<Func<Character, object>> getter, PropT propValue )
    {
      // Without a recorder, edits are silently dropped.
      if( null == m_propertyChangeRecorder )
        return;

      m_propertyChangeRecorder.RecordChange( getter, propValue );
    }

    #region Event Handlers

    private void m_ctrlName_Validated( object sender, EventArgs e )
    {
      RecordChange( x => x.Name, m_ctrlName.Text );
    }

    private void m_tokenImageSelector_ImageChanged( object sender, EventArgs e )
    {
      // The expression reads m_character directly rather than its parameter x, and the recorder
      // receives it as the property selector.
      RecordImageChange( CyvoBexObjectTypeEnum.Token, m_tokenImageSelector, x => m_character.TokenContent );
    }

    private void m_portraitImageSelector_ImageChanged( object sender, EventArgs e )
    {
      RecordImageChange( CyvoBexObjectTypeEnum.Portrait, m_portraitImageSelector, x => m_character.PortraitContent );
    }

    private void RecordImageChange( CyvoBexObjectTypeEnum objectType, ImageSelector imageSelector, Expression<Func<Character, object>> getter )
    {
      if( null == m_character )
        return;

      IFileInfo file = imageSelector.File;
      Content<Image> content = GetImageContent( objectType, file );
      RecordChange( getter, content );
    }

    /// <summary>
    /// A null file gives null content, which RecordImageChange still records as the new value.
    /// </summary>
    private static Content<Image> GetImageContent( CyvoBexObjectTypeEnum objectType, IFileInfo file )
    {
      if( null == file )
        return null;

      // The file is stored as a resource first, and the resulting ContentSpec is paired with a
      // separately opened bitmap copy.
      ContentSpec contentSpec = DAOBroker.CyvoBexDAO.StoreLocalFileResource( objectType, file );
      Bitmap bitmap = BitmapUtility.OpenBitmapCopy( file );
      Content<Image> imageContent = new Content<Image>( contentSpec, bitmap );
      return imageContent;
    }

    private void btnSaveClose_Click( object sender, EventArgs e )
    {
      m_completed = true;
      Close();
    }

    private void m_ctrlSize_SelectedValueChanged( object sender, EventArgs e )
    {
      // The as-cast yields null when nothing is selected or the item is not a NamedValue<Size>,
      // and then nothing is recorded.
      NamedValue<Size> value = m_ctrlSize.SelectedItem as NamedValue<Size>;
      if( value != null )
      {
        RecordChange( x => x.Size, value );
      }
    }

    private void btnCancel_Click( object sender, EventArgs e )
    {
      m_completed = false;
      // Clearing first drops the pending edits. Unsubscribing then stops later recorder events
      // from touching this closing form.
      m_propertyChangeRecorder.Clear();
      m_propertyChangeRecorder.RecordedChange -= OnRecordedChange;
      Close();
    }

    #endregion
  }
}
