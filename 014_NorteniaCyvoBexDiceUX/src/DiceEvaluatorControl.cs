/*
 * Binds one dice evaluator view model to a small editor row. SetViewModel copies the model's icon,
 * name, captions and tooltips into the controls, decides which inputs are visible, and fills the
 * "which dice" checklist. User edits flow back as checked items into SelectedValues and as the
 * spin value into HowMany. CheckValid flags a missing dice selection through the error provider.
 * SetViewModel must be called before any event handler runs, because every handler dereferences
 * m_viewModel.
 */
namespace Nortenia.CyvoBex.DiceUX
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using Commons.Lang;
  using Commons.Util;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using WinControls;
  using CheckedComboBoxEdit = DevExpress.XtraEditors.CheckedComboBoxEdit;
  using CheckedListBoxItem = DevExpress.XtraEditors.Controls.CheckedListBoxItem;

  public partial class DiceEvaluatorControl : XtraUserControl
  {
    #region Variables
    [NonSerialized]
    private DiceEvaluatorViewModel m_viewModel;
    #endregion

    public DiceEvaluatorControl()
    {
      InitializeComponent();
      // Keeps the row laid out left to right as label, dice list, then count box. Each small
      // caption is pinned above its editor and is shown or hidden with it.
      m_ctrlWhichDice.KeepRightOf(m_ctrlLabel);
      m_ctrlHowMany.KeepRightOf(m_ctrlWhichDice);
      m_ctrlHowMany.Text = string.Empty;
      // Starts the count box empty, so it shows its null text rather than the designer's zero.
      m_ctrlHowMany.EditValue = null;

      m_ctrlHowManyLabel.KeepAlignedLeftWith(m_ctrlHowMany);
      m_ctrlHowManyLabel.KeepVisibleWith(m_ctrlHowMany);
      m_ctrlWhichDiceLabel.KeepAlignedLeftWith(m_ctrlWhichDice);
      m_ctrlWhichDiceLabel.KeepVisibleWith(m_ctrlWhichDice);
    }

    public Image Image
    {
      get { return m_ctrlIcon.Image; }
      set { m_ctrlIcon.Image = value; }
    }

    public string Label
    {
      get { return m_ctrlLabel.Text; }
      set { m_ctrlLabel.Text = value; }
    }


    public bool HasViewModel( DiceEvaluatorViewModel viewModel )
    {
      // Compares by identity, not equality, so the control matches only the exact view model
      // instance it was given.
      return ReferenceEquals( m_viewModel, viewModel );
    }

    public void SetViewModel( DiceEvaluatorViewModel viewModel )
    {
      m_viewModel = viewModel;
      Image = m_viewModel.Metadata.LargeIcon;
      Label = m_viewModel.Metadata.Name;
      m_ctrlLabel.ToolTip = m_viewModel.Metadata.ToolTip;

      // Each call adds a handler that rebuilds the checklist from the model's SelectedValues
      // whenever WhichDiceChanged fires; the handler is not removed here.
      m_viewModel.WhichDiceChanged += ( e, i ) => LoadWhichDiceList( viewModel.SelectedValues );
      LoadWhichDiceList( viewModel.SelectedValues );

      int initialHowMany;
      // A stored HowMany wins. Otherwise HowManyDiceInitialValue is used only if it parses as an
      // int, and the box stays empty if neither applies.
      if( m_viewModel.HowMany.HasValue )
      {
        m_ctrlHowMany.Value = m_viewModel.HowMany.Value;
      }
      else if( int.TryParse( m_viewModel.HowManyDiceInitialValue, out initialHowMany ) )
      {
        m_ctrlHowMany.Value = initialHowMany;
      }


      m_ctrlWhichDice.Visible = m_viewModel.RequiresDiceSelection;
      m_ctrlHowMany.Visible = m_viewModel.RequiresDiceSelectionLimit;

      m_ctrlWhichDiceLabel.Text = m_viewModel.WhichDiceCaption;
      m_ctrlWhichDiceLabel.ToolTip = m_viewModel.WhichDiceToolTip;
      m_ctrlWhichDiceLabel.ToolTipIconType = ToolTipIconType.Information;

      m_ctrlWhichDice.ToolTip = m_viewModel.WhichDiceToolTip;
      m_ctrlWhichDice.ToolTipIconType = ToolTipIconType.Information;

      m_ctrlHowManyLabel.Text = m_viewModel.HowManyDiceCaption;
      m_ctrlHowManyLabel.ToolTip = m_viewModel.HowManyDiceToolTip;

      m_ctrlHowMany.ToolTip = m_viewModel.HowManyDiceToolTip;
      m_ctrlHowMany.ToolTipIconType = ToolTipIconType.Information;

      m_ctrlHowManyLabel.ToolTipIconType = ToolTipIconType.Information;
    }

    private void LoadWhichDiceList( string[] selectedValues )
    {
      LoadList( m_ctrlWhichDice.Properties.Items, m_viewModel.WhichDice, selectedValues );
    }

    private static void LoadList( CheckedListBoxItemCollection items,
                                  IEnumerable values,
                                  string[] selectedValues )
    {
      items.Clear();

      // Numeric selections are matched with an "s" appended, so a stored "3" checks a list entry
      // "3s". Non-numeric values such as "x" must match exactly.
      var matchableSelectedValues = new List<string>( selectedValues.Length );
      foreach( var value in selectedValues )
      {
        int intValue;
        if( int.TryParse( value, out intValue ) )
        {
          matchableSelectedValues.Add( value + @"s" );
        }
        else
        {
          matchableSelectedValues.Add( value );
        }
      }

      foreach( string value in values )
      {
        var checkState = matchableSelectedValues.Contains( value ) ? CheckState.Checked : CheckState.Unchecked;
        items.Add( new CheckedListBoxItem( value ) { CheckState = checkState } );
      }
    }

    private void barButtonItemRemove_ItemClick( object sender, ItemClickEventArgs e )
    {
      m_viewModel.FireRemove();
    }

    public bool CheckValid()
    {
      if( m_viewModel.RequiresDiceSelection )
      {
        // This check applies only when the dice list is required. An empty check set puts the
        // error icon on the caption and returns false.
        if( GetCheckedValues<string>( m_ctrlWhichDice ).Length < 1 )
        {
          SetError( m_ctrlWhichDiceLabel, Properties.Resources.str_ErrorWhichDiceSelectionRequired );
          return false;
        }
      }
      return true;
    }

    private static T[] GetCheckedValues<T>( CheckedComboBoxEdit checkedComboBoxEdit ) where T : class
    {
      var checkedValues = new List<T>();
      foreach( CheckedListBoxItem item in checkedComboBoxEdit.Properties.Items )
      {
        if( CheckState.Checked == item.CheckState )
        {
          // An item whose value is not a T is added as null rather than skipped.
          checkedValues.Add( item.Value as T );
        }
      }
      return checkedValues.ToArray();
    }

    private void SetError( Control control, string message )
    {
      errorProvider1.SetError( control, message );
    }

    private void m_ctrlWhichDice_EditValueChanged( object sender, EventArgs e )
    {
      // Any edit clears the previous validation error before the checked items replace the model's
      // selection.
      errorProvider1.Clear();
      m_viewModel.SelectedValues = GetCheckedValues<string>( m_ctrlWhichDice );
    }

    private void m_ctrlHowMany_Validated( object sender, EventArgs e )
    {
      int value;
      // Zero means no limit: the model gets null and the text is cleared, so the box shows "No
      // Limit". Any other int read from the box is stored as is.
      if( 0 == m_ctrlHowMany.EditValue.GetInt() )
      {
        m_viewModel.HowMany = null;
        m_ctrlHowMany.Text = null;
      }
      else if( m_ctrlHowMany.EditValue.TryInt( out value ) )
      {
        m_viewModel.HowMany = value;
      }
    }

    private void m_ctrlHowMany_Validating( object sender, System.ComponentModel.CancelEventArgs e )
    {
    }
  }
}
