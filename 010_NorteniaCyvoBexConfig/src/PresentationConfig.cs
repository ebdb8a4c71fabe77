/*
 * Holds the per-user presentation settings: chat portrait size, layout lock, and the fonts for
 * chat message kinds, portraits and notes. Each public property reads or writes the Value of a
 * typed config property. That property is keyed by the Presentation section and its own name, with
 * a default value given at construction. All settings here are per user.
 */
using Nortenia.CommonInterfaces.UI;
using Nortenia.Commons.Config;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Config
{
  public class PresentationConfig : AbstractConfig, IPresentationConfig
  {
    /// <summary>
    /// Every key below uses this as its section name.
    /// </summary>
    public const string SectionName = "Presentation";

    public PresentationConfig( ISettingsSource settingsSource )
      : base( settingsSource )
    {
      // Field initializers run before this constructor body, so every property object already
      // exists here. A field left out of this array is not in the list handed to the base class.
      Properties = new IConfigProperty[] { m_chatPortraitSize, 
        m_isLayoutLocked, m_inCharacterFont, m_outOfCharacterFont, m_actionFont, 
        m_whisperFont, m_dieFont, m_portraitFont, m_noteTitleFont, m_noteBodyFont };
    }

    public PortraitSize ChatPortraitSize
    {
      get { return m_chatPortraitSize.Value; }
      set { m_chatPortraitSize.Value = value; }
    }

    public bool IsLayoutLocked
    {
      get { return m_isLayoutLocked.Value; }
      set { m_isLayoutLocked.Value = value; }
    }

    public FontAttributes InCharacterFont
    {
      get { return m_inCharacterFont.Value; }
      set { m_inCharacterFont.Value = value; }
    }

    public FontAttributes OutOfCharacterFont
    {
      get { return m_outOfCharacterFont.Value; }
      set { m_outOfCharacterFont.Value = value; }
    }

    public FontAttributes ActionFont
    {
      get { return m_actionFont.Value; }
      set { m_actionFont.Value = value; }
    }

    public FontAttributes WhisperFont
    {
      get { return m_whisperFont.Value; }
      set { m_whisperFont.Value = value; }
    }

    public FontAttributes DieFont
    {
      get { return m_dieFont.Value; }
      set { m_dieFont.Value = value; }
    }

    public FontAttributes PortraitFont
    {
      get { return m_portraitFont.Value; }
      set { m_portraitFont.Value = value; }
    }

    public FontAttributes NoteTitleFont
    {
      get { return m_noteTitleFont.Value; }
      set { m_noteTitleFont.Value = value; }
    }

    public FontAttributes NoteBodyFont
    {
      get { return m_noteBodyFont.Value; }
      set { m_noteBodyFont.Value = value; }
    }

    /// <summary>
    /// Portrait size defaults to Large.
    /// </summary>
    readonly EnumConfigProperty<PortraitSize> m_chatPortraitSize = new EnumConfigProperty<PortraitSize>( SectionName, "ChatPortraitSize", ConfigScope.PerUser, PortraitSize.Large );

    /// <summary>
    /// Defaults to true, so the layout starts locked.
    /// </summary>
    readonly BoolConfigProperty m_isLayoutLocked = new BoolConfigProperty( SectionName, "IsLayoutLocked", ConfigScope.PerUser, true );

    /// <summary>
    /// Both in-character and out-of-character chat default to plain Georgia at size 9.
    /// </summary>
    readonly FontConfigProperty m_inCharacterFont = new FontConfigProperty( SectionName, "InCharacterFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.Georgia, 9 ) );

    readonly FontConfigProperty m_outOfCharacterFont = new FontConfigProperty( SectionName, "OutOfCharacterFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.Georgia, 9 ) );

    /// <summary>
    /// Action and whisper text keep Georgia 9 and differ by colour and style: action is dark red
    /// and bold, whisper is dark blue and italic.
    /// </summary>
    readonly FontConfigProperty m_actionFont = new FontConfigProperty( SectionName, "ActionFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.Georgia, 9, System.Drawing.Color.DarkRed ) { IsBold = true } );

    readonly FontConfigProperty m_whisperFont = new FontConfigProperty( SectionName, "WhisperFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.Georgia, 9, System.Drawing.Color.DarkBlue ) { IsItalic = true } );

    /// <summary>
    /// Die results default to Bell MT at size 9.
    /// </summary>
    readonly FontConfigProperty m_dieFont = new FontConfigProperty( SectionName, "DieFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.BellMT, 9 ) );

    readonly FontConfigProperty m_portraitFont = new FontConfigProperty( SectionName, "PortraitFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.GillSansMT, 9 ) );

    /// <summary>
    /// Note titles use Gill Sans MT at 12, larger than the 9 used for portraits and note bodies.
    /// </summary>
    readonly FontConfigProperty m_noteTitleFont = new FontConfigProperty( SectionName, "NoteTitleFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.GillSansMT, 12 ) );

    readonly FontConfigProperty m_noteBodyFont = new FontConfigProperty( SectionName, "NoteBodyFont", ConfigScope.PerUser, 
      new FontAttributes( PresentationConstants.FontNames.GillSansMT, 9 ) );
  }
}
