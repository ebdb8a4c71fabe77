/*
 * A user control that pairs a radio group with a panel of alternative editors and shows only the
 * editor of the selected choice. Setting Editors adds one radio item per EditChoice, docks its
 * editor into the panel hidden, and selects the first choice. The selection handler then hides the
 * previous editor and shows the new one. Text and Tag read from whichever editor is current, and
 * an editor's Validated event is raised again as this control's own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Nortenia.WinControls.DevExpressExtensions
{
  public class MultiEdit : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Binds a radio caption and value to the control that is visible while that radio item is
    /// selected.
    /// </summary>
    public class EditChoice
    {
      private string m_choiceCaption;
      private string m_choiceValue;
      private Control m_editor;

      public EditChoice(string choiceValue, string choiceCaption, Control editor)
      {
        m_choiceCaption = choiceCaption;
        m_choiceValue = choiceValue;
        m_editor = editor;
      }

      public string ChoiceCaption
      {
        get { return m_choiceCaption; }
      }

      public string ChoiceValue
      {
        get { return m_choiceValue; }
      }

      public Control Editor
      {
        get { return m_editor; }
      }
    }

    public MultiEdit()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      m_ctrlEditorChoice.SelectedIndexChanged += m_ctrlEditorChoice_SelectedIndexChanged;
    }

    private void m_ctrlEditorChoice_SelectedIndexChanged(object sender, EventArgs e)
    {
      if(m_ctrlEditorChoice.SelectedIndex >= 0 && m_ctrlEditorChoice.Properties.Items.Count > 0)
      {
        RadioGroupItem item = m_ctrlEditorChoice.Properties.Items[m_ctrlEditorChoice.SelectedIndex];
        // Items whose value is not an EditChoice leave the current editor unchanged.
        if(item.Value is EditChoice)
        {
          if(null != m_currentChoice)
          {
            m_currentChoice.Editor.Visible = false;
          }
          m_currentChoice = (EditChoice)item.Value;
          m_currentChoice.Editor.Visible = true;
        }
      }
    }

    public EditChoice[] Editors
    {
      set
      {
        // Each assignment appends to the items and panel controls already present; nothing added
        // earlier is removed.
        foreach(EditChoice choice in value)
        {
          RadioGroupItem item = new RadioGroupItem(choice, choice.ChoiceCaption);
          m_ctrlEditorChoice.Properties.Items.Add(item);
          choice.Editor.Dock = DockStyle.Fill;
          choice.Editor.Visible = false;
          choice.Editor.Validated += Editor_Validated;
          m_editorPanel.Controls.Add(choice.Editor);
        }
        if(value.Length > 0)
        {
          // Selecting index 0 is how the first editor becomes visible, through the selection
          // handler.
          m_ctrlEditorChoice.SelectedIndex = 0;
        }
      }
    }

    private void Editor_Validated(object sender, EventArgs e)
    {
      OnValidated(EventArgs.Empty);
    }

    public override string Text
    {
      get
      {
        // Null until a choice has been selected, for example when Editors was given an empty
        // array.
        return null == m_currentChoice ? null : m_currentChoice.Editor.Text;
      }
    }

    public object Tag
    {
      get { return null == m_currentChoice ? null : m_currentChoice.Editor.Tag; }
    }

    private EditChoice m_currentChoice = null;

    protected override void Dispose(bool disposing)
    {
      if(disposing && null != components)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.m_ctrlEditorChoice = new DevExpress.XtraEditors.RadioGroup();
      this.m_editorPanel = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlEditorChoice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_editorPanel)).BeginInit();
      this.SuspendLayout();
      // 
      // m_ctrlEditorChoice
      // 
      this.m_ctrlEditorChoice.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_ctrlEditorChoice.Location = new System.Drawing.Point(0, 0);
      this.m_ctrlEditorChoice.Name = "m_ctrlEditorChoice";
      this.m_ctrlEditorChoice.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.m_ctrlEditorChoice.Properties.Appearance.Options.UseBackColor = true;
      this.m_ctrlEditorChoice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.m_ctrlEditorChoice.Size = new System.Drawing.Size(243, 25);
      this.m_ctrlEditorChoice.TabIndex = 0;
      // 
      // m_editorPanel
      // 
      this.m_editorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.m_editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_editorPanel.Location = new System.Drawing.Point(0, 25);
      this.m_editorPanel.Name = "m_editorPanel";
      this.m_editorPanel.Size = new System.Drawing.Size(243, 30);
      this.m_editorPanel.TabIndex = 1;
      // 
      // MultiEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_editorPanel);
      this.Controls.Add(this.m_ctrlEditorChoice);
      this.Name = "MultiEdit";
      this.Size = new System.Drawing.Size(243, 55);
      ((System.ComponentModel.ISupportInitialize)(this.m_ctrlEditorChoice.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_editorPanel)).EndInit();
      this.ResumeLayout(false);

    }

    private RadioGroup m_ctrlEditorChoice;
    private PanelControl m_editorPanel;
    private IContainer components = null;
  }
}
