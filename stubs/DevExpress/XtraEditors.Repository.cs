// Stand-in for the DevExpress.XtraEditors.Repository and DevExpress.XtraEditors.Mask types: the
// settings objects behind each editor's Properties, written from the callers in this project. Every
// change is pushed to the owning editor at once; EndInit pushes them again.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
  /// <summary>
  /// Only None exists here; DevExpress's MaskType also has Numeric, DateTime, RegEx and more.
  /// </summary>
  public enum MaskType { None }

  public class MaskProperties
  {
    public string EditMask { get; set; }
    public MaskType MaskType { get; set; }
  }
}

namespace DevExpress.XtraEditors.Repository
{
  /// <summary>Common settings of all editors; the owner editor re-reads them on every change.</summary>
  public class RepositoryItem : Component, ISupportInitialize
  {
    private readonly AppearanceObject m_appearance = new AppearanceObject();
    private readonly UserLookAndFeel m_lookAndFeel = new UserLookAndFeel();
    private bool m_readOnly;
    private BorderStyles m_borderStyle;
    private string m_nullText;
    private bool m_autoHeight = true;

    /// <summary>Set by the owning editor: applies the settings to it.</summary>
    internal Action OwnerApply;

    public RepositoryItem()
    {
      m_appearance.Changed += ( s, e ) => Apply();
    }

    public AppearanceObject Appearance { get { return m_appearance; } }
    public UserLookAndFeel LookAndFeel { get { return m_lookAndFeel; } }
    public bool ReadOnly { get { return m_readOnly; } set { m_readOnly = value; Apply(); } }
    public BorderStyles BorderStyle { get { return m_borderStyle; } set { m_borderStyle = value; Apply(); } }
    public string NullText { get { return m_nullText; } set { m_nullText = value; Apply(); } }
    public bool AutoHeight { get { return m_autoHeight; } set { m_autoHeight = value; Apply(); } }

    /// <summary>
    /// This is empty here, so every setter still pushes to the owner at once; in DevExpress,
    /// BeginInit holds back change handling until the matching EndInit.
    /// </summary>
    public void BeginInit() { }

    public void EndInit()
    {
      Apply();
    }

    internal void Apply()
    {
      if( null != OwnerApply )
        OwnerApply();
    }
  }

  public class RepositoryItemTextEdit : RepositoryItem
  {
    private int m_maxLength;

    public bool ValidateOnEnterKey { get; set; }
    /// <summary>
    /// These are stored only, so an empty editor shows no prompt text here, whereas DevExpress
    /// draws NullValuePrompt while the value is null, and also while it is empty when the flag is
    /// set.
    /// </summary>
    public string NullValuePrompt { get; set; }
    public bool NullValuePromptShowForEmptyValue { get; set; }
    public int MaxLength { get { return m_maxLength; } set { m_maxLength = value; Apply(); } }
  }

  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
    private ScrollBars m_scrollBars = ScrollBars.Vertical;

    public ScrollBars ScrollBars { get { return m_scrollBars; } set { m_scrollBars = value; Apply(); } }
  }

  public class RepositoryItemButtonEdit : RepositoryItemTextEdit
  {
    private readonly EditorButtonCollection m_buttons = new EditorButtonCollection();
    private BorderStyles m_buttonsStyle;
    private TextEditStyles m_textEditStyle;

    public EditorButtonCollection Buttons { get { return m_buttons; } }
    public BorderStyles ButtonsStyle { get { return m_buttonsStyle; } set { m_buttonsStyle = value; Apply(); } }
    public TextEditStyles TextEditStyle { get { return m_textEditStyle; } set { m_textEditStyle = value; Apply(); } }
  }

  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    private readonly MaskProperties m_mask = new MaskProperties();
    private readonly FormatInfo m_displayFormat = new FormatInfo();

    public bool IsFloatValue { get; set; }
    public MaskProperties Mask { get { return m_mask; } }
    public FormatInfo DisplayFormat { get { return m_displayFormat; } }
    public DefaultBoolean AllowNullInput { get; set; }
    public decimal MinValue { get; set; }
    public decimal MaxValue { get; set; }
  }

  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    private readonly ComboBoxItemCollection m_items = new ComboBoxItemCollection();

    public ComboBoxItemCollection Items { get { return m_items; } }
  }

  public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
  {
    private readonly CheckedListBoxItemCollection m_items = new CheckedListBoxItemCollection();

    public CheckedListBoxItemCollection Items { get { return m_items; } }
    public int DropDownRows { get; set; }
    public bool SelectAllItemVisible { get; set; }
    public bool ShowPopupCloseButton { get; set; }
  }

  public class RepositoryItemColorEdit : RepositoryItemButtonEdit
  {
    public bool ShowSystemColors { get; set; }
  }

  public class RepositoryItemCheckEdit : RepositoryItem
  {
    private string m_caption;

    public string Caption { get { return m_caption; } set { m_caption = value; Apply(); } }
  }

  public class RepositoryItemPictureEdit : RepositoryItem
  {
    private PictureSizeMode m_sizeMode;

    public PictureSizeMode SizeMode { get { return m_sizeMode; } set { m_sizeMode = value; Apply(); } }
  }

  public class RepositoryItemProgressBar : RepositoryItem { }

  public class RepositoryItemRadioGroup : RepositoryItem
  {
    private readonly RadioGroupItemCollection m_items = new RadioGroupItemCollection();

    public RadioGroupItemCollection Items { get { return m_items; } }
  }
}
